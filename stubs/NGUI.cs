// Stand-in for NGUI: a label keeps its text and a sprite is a behaviour; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISprite : MonoBehaviour { }
