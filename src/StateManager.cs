using System;

/// <summary>
/// The older state switch used by FailUI and IStateObserver. Its states have the same names as
/// GameState, and going to one is the same as GameFacadeManager.nextPage with that GameState.
/// </summary>
public class StateManager
{
    public enum StateValue
    {
        CarPort,
        Matching,
    }

    private static StateManager instance;

    public static StateManager GetInstance()
    {
        if (instance == null)
        {
            instance = new StateManager();
        }
        return instance;
    }

    public void GotoState(StateValue state, Object optionData)
    {
        GameState gameState = (GameState)Enum.Parse(typeof(GameState), state.ToString());
        GameFacadeManager.Instance.nextPage(gameState);
    }
}
