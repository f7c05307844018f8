/// <summary>
/// Holds only the StateValue type that IStateObserver's signatures name; it has no states. Nothing
/// implements IStateObserver, and FailUI goes to its pages through GameFacadeManager.nextPage.
/// </summary>
public class StateManager
{
    public enum StateValue
    {
    }
}
