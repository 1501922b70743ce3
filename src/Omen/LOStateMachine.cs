/*
 * Lays out a state machine's contracts. The delegates cover enter, exit and per-frame hooks and
 * bool-returning transition checks. IState carries a name, tag, parent machine, elapsed timer,
 * prioritised transition list and Unity-style update hooks. ITransition links a From state to a To
 * state and can be asked whether it should fire.
 */
using System.Collections.Generic;

namespace Omen
{
    // 状态进入，退出，每帧回调
    public delegate void LOStateDelegateState(IState state);
    public delegate void LOStateDelegate();
    public delegate void LOStateDelegateFloat(float f);

    // 状态切换回调
    public delegate bool LOTransitionDelegate();
    public delegate bool LOTransitionDelegateFloat(float t);
}

/*    状态接口    */
namespace Omen
{
    public interface IState
    {
        string Name { get; }
        string Tag { get; set; }
        IStateMachine Parent { get; set; }
        float Timer { get; }    // 状态持续时长
        List<ITransition> Transitions { get; }  // 状态转换列表

        void AddTransition(ITransition t);
        /// <summary>
        /// Priority is changed through the state that owns the transition, not only on the
        /// transition itself.
        /// </summary>
        void UpdateTransitionPriority(ITransition t, int priority);
        void RemoveTransition(ITransition t);
        void RemoveTransition(string name);

        /// <summary>
        /// Enter gets the state being left and exit gets the state being entered, so each side can
        /// react to its neighbour.
        /// </summary>
        void OnEnterCallback(IState prev);  // 状态入口（进入状态）
        void OnExitCallback(IState next);   // 状态出口（退出状态）
        void OnUpdateCallback(float deltaTime);         // Update
        void OnLateUpdateCallback(float deltaTime);     // LateUpdate
        void OnFixedUpdateCallback();       // FixedUpdate
    }
}

/*    转换接口    */
namespace Omen
{
    public interface ITransition
    {
        IState From { get; set; }
        IState To { get; set; }
        string Name { get; }
        int Priority { get; set; }

        bool TransitionCallback(float f);   // 转换（切换状态）
        bool isTransitionTrigger();         // 转换触发器
    }
}
