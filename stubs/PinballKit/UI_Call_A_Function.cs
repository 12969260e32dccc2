// Stand-in for the pinball kit's UI call hub (coin insert), written from the game's calls.
using UnityEngine;

/// <summary>
/// The table's buttons; it sits on the same object as the table's Manager_Game.
/// </summary>
public class UI_Call_A_Function : MonoBehaviour
{
    /// <summary>
    /// Inserts a coin: the table starts a new game with a fresh ball.
    /// </summary>
    public void Debug_InsertCoin_GameStart()
    {
        GetComponent<Manager_Game>().Start_New_Game();
    }
}
