/*
 * Carries an Animator's layer-0 state and chosen parameters across a deactivation.
 * RestoreAnimator, called on a parent before it is turned off, makes every ResumeAnimator beneath
 * it record the state hash, normalized time and the parameters listed in the AnimatorParameter
 * asset. OnEnable replays that state at the saved time, writes the values back, then clears the
 * flag so a later enable without a fresh save changes nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using ParameterType = AnimatorParameter.AnimatorParameterInfo.ParameterType;

/// <summary>
/// Keeps the animator's state and listed parameters over a deactivation, which would reset them.
/// </summary>
[RequireComponent(typeof(Animator))]
public class ResumeAnimator : MonoBehaviour
{
	[SerializeField]
	private AnimatorParameter animatorParameter;

	bool saved = false;
	int stateHash;
	float normalizedTime;
	/// <summary>
	/// parameter hash -> value (bool, float or int)
	/// </summary>
	Dictionary<int, object> values = new Dictionary<int, object>();

	/// <summary>
	/// Call before deactivating the target.
	/// </summary>
	public static void RestoreAnimator(GameObject target)
	{
		// true includes inactive children, so ResumeAnimators that are already switched off are
		// saved too.
		foreach (ResumeAnimator resume in target.GetComponentsInChildren<ResumeAnimator>(true))
		{
			resume.Save();
		}
	}

	void Save()
	{
		Animator animator = GetComponent<Animator>();
		AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
		stateHash = info.shortNameHash;
		normalizedTime = info.normalizedTime;
		// Cleared so that a parameter no longer in the asset is not restored from an earlier save.
		values.Clear();
		foreach (AnimatorParameter.AnimatorParameterInfo param in animatorParameter.parameterInfos)
		{
			switch (param.type)
			{
				case ParameterType.BOOL:
					values[param.hashName] = animator.GetBool(param.hashName);
					break;
				case ParameterType.FLOAT:
					values[param.hashName] = animator.GetFloat(param.hashName);
					break;
				case ParameterType.INT:
					values[param.hashName] = animator.GetInteger(param.hashName);
					break;
			}
		}
		saved = true;
	}

	void OnEnable()
	{
		if (!saved)
		{
			return;
		}
		Animator animator = GetComponent<Animator>();
		animator.Play(stateHash, 0, normalizedTime);
		foreach (KeyValuePair<int, object> pair in values)
		{
			// The boxed type stored by Save picks the setter; anything that is neither bool nor
			// float is taken as an int.
			if (pair.Value is bool)
			{
				animator.SetBool(pair.Key, (bool)pair.Value);
			}
			else if (pair.Value is float)
			{
				animator.SetFloat(pair.Key, (float)pair.Value);
			}
			else
			{
				animator.SetInteger(pair.Key, (int)pair.Value);
			}
		}
		saved = false;
	}
}
