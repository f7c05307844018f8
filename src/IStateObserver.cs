/*
 * Observer hooks named for the stages of a StateManager.StateValue transition, from the
 * will-change check through before, during and after callbacks, plus a separate backState hook.
 */
using UnityEngine;

public interface IStateObserver
{
    bool OnWillChangeState(StateManager.StateValue OldState, StateManager.StateValue NewState, System.Object OptionData);//如果返回false则阻止状态跳转
    void OnBeforeChangeState(StateManager.StateValue NewState, System.Object OptionData);
    bool OnChangeState(StateManager.StateValue OldState, StateManager.StateValue NewState, System.Object OptionData);
    void OnAfterChangeState(System.Object OptionData);

    void backState();
}
