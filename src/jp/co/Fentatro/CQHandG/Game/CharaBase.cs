/*
 * Base for characters that follow a path and cycle through animation states. MotionState holds a
 * value and, through overridable lists, the ordered values, their animator state names and the
 * trigger-controlled states. On Start, Initialize fetches the Animator and cs_PathControl, starts
 * the path and sets the speed. It then calls the subclass initialize, which must set both state
 * fields before any Update uses them. Subclass Update loops combine the timer and transition
 * helpers below.
 */
using System.Collections.Generic;
using UnityEngine;
using jp.co.Fentatro.CQCommon.Game;

namespace jp.co.Fentatro.CQHandG.Game
{
	//
	//	自動移動を担当する
	//
	[RequireComponent(typeof(cs_PathControl))]
	[RequireComponent(typeof(Animator))]
	public abstract class CharaBase : TargetController
	{
		//状態を表すクラス（オーバーライドして使う）
		public class MotionState
		{
			public const int Walk = 0;
			public const int Work = 1;
            public readonly List<int> values;
            public readonly List<string> names ;
            public readonly List<int> triggerControlStates ;

			int currentValue;

			/// <summary>
			/// The lists are filled through virtual calls made from this constructor, so subclass
			/// overrides apply. A value not in the list leaves currentValue at 0.
			/// </summary>
			public MotionState(int v = Walk)
			{
                this.values = GetValues();
                this.names = GetNames();
                this.triggerControlStates = GetTriggerControlStates();

                // Values and names are matched by index, so their counts must agree; a mismatch is
                // only logged.
                if (values.Count != names.Count)
				{
                    Debug.LogError("invalid implementation of class.");
                }

                if (this.values.IndexOf(v) != -1)
				{
					this.currentValue = v;
				}
			}

            public virtual List<int> GetValues()
            {
                List<int> values = new List<int>();
                values.Add(Walk);
                values.Add(Work);
                return values;
            }

            public virtual List<string> GetNames()
            {
                List<string> names = new List<string>();
                names.Add("Walk");
                names.Add("Work");
                return names;
            }

            public virtual List<int> GetTriggerControlStates()
            {
                List<int> triggerControlStates = new List<int>();
                triggerControlStates.Add(Walk);
                return triggerControlStates;
            }

            public int value
			{
				get { return currentValue; }
			}

			public string GetMotionName()
			{
				// The current value must be in the list. Otherwise IndexOf returns -1 and the
				// names lookup throws.
				int index = this.values.IndexOf(this.currentValue);
				return this.names[index];
			}

			public bool IsTriggerControlState()
			{
                return !(this.triggerControlStates.IndexOf(currentValue) == -1);
			}

			/// <summary>
			/// Example with Walk and Work: Work steps to index 2, which is past the end, so the
			/// result wraps to Walk.
			/// </summary>
			public virtual MotionState GetNext()
			{
				int index = this.values.IndexOf(this.currentValue);
				index++;

				if (index < this.values.Count)
				{
                    return new MotionState(values[index]);
				}
				else
				{
                    return new MotionState(values[0]);
				}
			}
		}

		//基準 歩行時間
		[SerializeField]
        [Range(0f, 10f)]
		protected float WALKING_TIME_BASE = 3f;
		//ランダム 歩行時間
		[SerializeField]
        [Range(0f, 10f)]
        protected float WALKING_TIME_RANGE = 3f;
		//基準 待機時間
		[SerializeField]
        [Range(0f, 10f)]
		protected float WORKING_TIME_BASE = 5f;
		//ランダム 待機時間
		[SerializeField]
        [Range(0f, 10f)]
		protected float WORKING_TIME_RANGE = 3f;
        //速度
        [SerializeField]
        [Range(0f, 100f)]
        protected float SPEED = 10f;

		protected const float WORKING_TIME = 10f;

        public string model_name;
		//現在のステートは？
		public CharaBase.MotionState m_eState = null;
		//前のステートは？
		public CharaBase.MotionState m_eStatePre = null;
		//現在の時刻
		protected float m_fTimer = 0f;
		//目標とする時刻
		protected float m_fTargetTimer = 0f;

		//アニメータ
		protected Animator animator = null;
		//コントローラ
		protected cs_PathControl path_control = null;

		private void Initialize()
		{
			//アニメータ
			this.animator = GetComponent<Animator>();
			//Pathコントロール
			this.path_control = GetComponent<cs_PathControl>();
			//iTweenPath
			var path = GetComponent<iTweenPath>();
			//初期化
			this.path_control.Initialize(path.pathName);

			//PATHスピード
			path_control.addSpeed = SPEED * 0.0001f;

            //派生先のクラスに実装を合わせる
            initialize();
		}

		//Use this for initialization
		void Start()
		{
			this.Initialize();
		}

        abstract protected void initialize();

		//遷移装置
		protected void StateTransition(MotionState nextState = null)
		{
			// With no argument the state advances through GetNext, so m_eState must already be
			// set.
			this.m_eStatePre = this.m_eState;

			if (nextState != null)
			{
				this.m_eState = nextState;
			}
			else
			{
				this.m_eState = this.m_eState.GetNext();
			}
		}

		protected bool IsStateChanged()
		{
			//ステートが変わったか？
			return !(this.m_eStatePre.value == this.m_eState.value);
		}
		/// <summary>
		/// Adds the frame time on every call, so it should be called once per frame. It returns
		/// true once the timer passes the target.
		/// </summary>
		protected bool IsTriggerSendable()
		{
			this.m_fTimer += Time.deltaTime;
			return (this.m_fTargetTimer < this.m_fTimer);
		}
		/// <summary>
		/// True once layer 0 of the animator is no longer in the state named by the current motion.
		/// </summary>
		protected bool IsStateTransitionable()
		{
            var state = this.animator.GetCurrentAnimatorStateInfo(0);
            var motionName = this.m_eState.GetMotionName();
            return !state.IsName(motionName);
		}

	}
}
