using UnityEngine;

/// <summary>
/// Settings live in static fields, so they persist across scene loads. Player1Color to Player4Color
/// start as copies of color1 to color4, because Color is a struct. Reassigning a colorN later
/// leaves them unchanged.
/// </summary>
public class GameConstants : MonoBehaviour {

    //Layer Masks
    public static int targetLayerMask = 256;
    /// <summary>
    /// Layer masks are bit sets: 256 is 1 &lt;&lt; 8 and 512 is 1 &lt;&lt; 9, each selecting a
    /// single layer.
    /// </summary>
    public static int mainMenuButtonsLayerMask = 512;

    //In game modifiable variables
    public static bool GameOver = false;
    public static float StartTime = 1.2f;
    public static int NumPlayers = 2;
    public static float difficulty = 2.2f; //2.2 = normal, 1.6 = easy, 0.6 = hard
    public static int finalRound = 1;

    //Player colors
    //Player 1 main color
    public static Color color1 = new Color(0.25f, 0.8f, 0.85f);
    //Player 2 main color
    public static Color color2 = new Color(0.6f, 0.9f, 0.4f);
    //Player 3 main color
    public static Color color3 = new Color(0.9f, 0.3f, 0.5f);
    //Player 4 main color
    public static Color color4 = new Color(1f, 0.9f, 0.3f);
    //Player 1 current color
    public static Color Player1Color = color1;
    //Player 2 current color
    public static Color Player2Color = color2;
    //Player 3 current color
    public static Color Player3Color = color3;
    //Player 4 current color
    public static Color Player4Color = color4;
}
