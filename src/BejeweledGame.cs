/*
 * Lazily created singleton game mode whose Start and Update do nothing; Exit returns the game
 * state to building mode and hides the casino-mode interface.
 */
using UnityEngine;

public class BejeweledGame : Game
{
    private static BejeweledGame s_Instance;

    #region Singleton
    public static BejeweledGame Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new BejeweledGame();
            }
            return s_Instance;
        }
    }   
    #endregion

    public override void Start()
    {

    }

    public override void Exit()
    {
        GameManager.CurrentGameState = GameManager.GameState.BuildingState;
        InGameManager.Instance.ShowCasinoModeGUI(false);
    }

    public override void Update()
    {

    }
}
