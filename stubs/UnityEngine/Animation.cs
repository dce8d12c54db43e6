// Stand-in for the game engine's animation: an Animator holds its parameters and the state last
// played; an Animation plays a clip for the clip's length. Nothing moves.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

	public class AnimatorControllerParameter
	{
		public string name { get; set; }
		public AnimatorControllerParameterType type { get; set; }
		public int nameHash { get { return Animator.StringToHash(name); } }
	}

	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
	}

	public struct AnimatorStateInfo
	{
		internal int Hash;
		internal float Time;
		public bool IsName(string pName) { return Hash == Animator.StringToHash(pName); }
		public float normalizedTime { get { return Time; } }
	}

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator pAnimator, AnimatorStateInfo pStateInfo, int pLayerIndex) { }
		public virtual void OnStateExit(Animator pAnimator, AnimatorStateInfo pStateInfo, int pLayerIndex) { }
		public virtual void OnStateUpdate(Animator pAnimator, AnimatorStateInfo pStateInfo, int pLayerIndex) { }
		public virtual void OnStateMove(Animator pAnimator, AnimatorStateInfo pStateInfo, int pLayerIndex) { }
		public virtual void OnStateIK(Animator pAnimator, AnimatorStateInfo pStateInfo, int pLayerIndex) { }
	}

	public class Animator : Behaviour
	{
		private readonly Dictionary<int, object> _values = new Dictionary<int, object>();
		private AnimatorStateInfo _state;

		/// <summary>
		/// This uses the string's own GetHashCode, not Unity's hash, so ids computed by Unity or
		/// saved from another run need not match.
		/// </summary>
		public static int StringToHash(string pName) { return pName == null ? 0 : pName.GetHashCode(); }

		public float speed { get; set; } = 1f;
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public AnimatorControllerParameter[] parameters { get; set; } = new AnimatorControllerParameter[0];

		public void SetTrigger(string pName) { SetTrigger(StringToHash(pName)); }
		public void SetTrigger(int pId) { _values[pId] = true; }
		public void ResetTrigger(int pId) { _values[pId] = false; }
		public void SetBool(string pName, bool pValue) { _values[StringToHash(pName)] = pValue; }
		public bool GetBool(string pName) { return _values.TryGetValue(StringToHash(pName), out object lValue) && (bool)lValue; }
		public void SetInteger(string pName, int pValue) { _values[StringToHash(pName)] = pValue; }
		public int GetInteger(string pName) { return _values.TryGetValue(StringToHash(pName), out object lValue) ? (int)lValue : 0; }
		public void SetFloat(string pName, float pValue) { _values[StringToHash(pName)] = pValue; }
		public void SetFloat(int pId, float pValue) { _values[pId] = pValue; }
		public float GetFloat(string pName) { return _values.TryGetValue(StringToHash(pName), out object lValue) ? (float)lValue : 0f; }

		public void Play(string pStateName) { Play(StringToHash(pStateName), 0, 0f); }
		public void Play(int pStateHash, int pLayer, float pNormalizedTime) { _state = new AnimatorStateInfo { Hash = pStateHash, Time = pNormalizedTime }; }
		/// <summary>
		/// The state stays as Play or SetTime left it, and the layer index is ignored; unlike
		/// Unity's, normalizedTime does not advance as frames pass.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int pLayerIndex) { return _state; }
		public void StopPlayback() { }
		public void SetTime(double pTime) { _state.Time = (float)pTime; }

		private readonly System.Collections.Generic.Dictionary<System.Type, StateMachineBehaviour> _behaviours = new System.Collections.Generic.Dictionary<System.Type, StateMachineBehaviour>();

		/// <summary>There is no animator controller asset here: its controller holds one behaviour of each type asked for.</summary>
		public T GetBehaviour<T>() where T : StateMachineBehaviour
		{
			if (!_behaviours.TryGetValue(typeof(T), out StateMachineBehaviour lBehaviour))
			{
				lBehaviour = ScriptableObject.CreateInstance<T>();
				_behaviours[typeof(T)] = lBehaviour;
			}
			return (T)lBehaviour;
		}
		/// <summary>
		/// This always returns one element, the object GetBehaviour gives; Unity's returns an empty
		/// array when the controller has none.
		/// </summary>
		public T[] GetBehaviours<T>() where T : StateMachineBehaviour { return new[] { GetBehaviour<T>() }; }
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip { get; set; }
		private float _end = float.NegativeInfinity;
		/// <summary>A clip plays for its length of game time; a blank one (length 0) ends at once.</summary>
		public bool isPlaying { get { return Time.time < _end; } }
		public bool Play() { _end = clip != null ? Time.time + clip.length : _end; return clip != null; }
		/// <summary>Each named clip is blank art unless it is the animation's own clip (GetClip hands out such a blank one).</summary>
		public bool Play(string pAnimation) { _end = Time.time + this[pAnimation].length; return true; }
		public void Stop() { _end = float.NegativeInfinity; }
		public void Rewind() { }
		/// <summary>
		/// An unknown name gives a new blank clip of length 0, where Unity gives null.
		/// </summary>
		public AnimationClip GetClip(string pName) { return clip != null && clip.name == pName ? clip : new AnimationClip { name = pName }; }

		private readonly System.Collections.Generic.Dictionary<string, AnimationState> _states = new System.Collections.Generic.Dictionary<string, AnimationState>();

		/// <summary>The state of a named clip; it holds its play position and speed.</summary>
		public AnimationState this[string pName]
		{
			get
			{
				if (!_states.TryGetValue(pName, out AnimationState lState))
				{
					lState = new AnimationState { name = pName, length = GetClip(pName).length };
					_states[pName] = lState;
				}
				return lState;
			}
		}
	}

	public class AnimationState
	{
		public string name { get; set; }
		public float length { get; internal set; }
		public float time { get; set; }
		public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
		public float speed { get; set; } = 1f;
	}
}
