/// <summary>
/// The older state switch, kept for the state names that IStateObserver's signatures use. Nothing
/// implements IStateObserver, and FailUI goes to its pages through GameFacadeManager.nextPage.
/// </summary>
public class StateManager
{
    public enum StateValue
    {
    }
}
