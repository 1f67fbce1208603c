
/// <summary>
/// The player's animations, mapped onto Spine names by PlayerAnimation.
/// </summary>
public enum ANIMATION { RUN, JUMP, DOUBLE_JUMP }
