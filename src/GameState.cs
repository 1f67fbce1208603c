
/// <summary>
/// The status of the game: the home screen first, then playing and game over.
/// </summary>
public enum STATUS { HOME, PLAYING, GAMEOVER }

public class GameState {
    public static GameState Instance = new GameState();
    public STATUS status;
}
