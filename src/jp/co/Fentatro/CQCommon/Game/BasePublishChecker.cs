using System;
using System.Collections;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQCommon.Game
{
	public interface IPublishChecker
	{
		string GetCheckURL();
	}

	/// <summary>
	/// Asks the server at start whether a feature is published: body "1" fires OnEnablePublish;
	/// anything else or a failure leaves it off.
	/// </summary>
	public abstract class BasePublishChecker<T> : SingletonMonoBehaviour<T>, IPublishChecker where T : MonoBehaviour
	{
		static readonly HttpClient client = new HttpClient() { Timeout = TimeSpan.FromSeconds(3) };

		public UnityEvent OnEnablePublish = new UnityEvent();

		public abstract string GetCheckURL();

		protected virtual void Start()
		{
			StartCoroutine(Check());
		}

		IEnumerator Check()
		{
			string url = GetCheckURL();
			Task<string> task = Task.Run(() => client.GetStringAsync(url));
			while (!task.IsCompleted)
			{
				yield return null;
			}
			if (task.Status == TaskStatus.RanToCompletion && task.Result.Trim() == "1")
			{
				OnEnablePublish.Invoke();
			}
			else
			{
				Debug.Log("publish off: " + url);
			}
		}
	}
}
