/*
 * Three-state character driven by Update. In Walk it moves along the path and fires
 * isTransitionable each time a random delay elapses. It leaves Walk when the animator leaves that
 * state. Every other state advances as soon as the animator leaves its named state.
 */
using System.Collections.Generic;
using UnityEngine;

namespace jp.co.Fentatro.CQHandG.Game
{
	public class CharaKigurumi : CharaBase
	{
		//状態を表すクラス（歩く、待機、振り回すの３状態）
		public class KigurumiMotionState : MotionState
		{
			public const int Waiting = 2;
			public const int Brandish = 3;

			public KigurumiMotionState() : base()
			{
            }

			public KigurumiMotionState(int v) : base(v)
			{
			}

			public override List<int> GetValues()
			{
                List<int> values = new List<int>();
                values.Add(Walk);
                values.Add(Waiting);
                values.Add(Brandish);
                return values;
			}

			public override List<string> GetNames()
			{
                List<string> names = new List<string>();
                names.Add("Walk");
                names.Add("WaitingB");
                names.Add("brandish");
                return names;
			}

            public override MotionState GetNext()
            {
                int index = this.values.IndexOf(this.value);
                index++;

                if (index < this.values.Count)
                {
                    return new KigurumiMotionState(values[index]);
                }
                else
                {
                    return new KigurumiMotionState(values[0]);
                }
            }
		}

        protected override void initialize()
        {
            m_eState = new KigurumiMotionState();
            // The previous state starts as Brandish, so IsStateChanged is true on the first Walk
            // frame and the walk setup runs.
            m_eStatePre = new KigurumiMotionState(KigurumiMotionState.Brandish);
        }

		//Update is called once per frame
		protected virtual void Update()
		{
			//ステートで分ける
			switch (this.m_eState.value)
			{
                case KigurumiMotionState.Walk:
					{
						//新しいステートになった時の処理
						if (this.IsStateChanged())
						{
							//以前状態
                            this.m_eStatePre = new KigurumiMotionState(KigurumiMotionState.Walk);
							//残り時間
							this.m_fTimer = 0;
							//次回のTriggerを発動するまでの時刻
                            this.m_fTargetTimer = WALKING_TIME_BASE + UnityEngine.Random.Range(0f, WALKING_TIME_RANGE);
							//移動開始
							path_control.bMove = true;
						}
						//指定時刻になったので,Animatorに変更の指示を出す
						if (this.IsTriggerSendable())
						{
							//次のステートを見る(isTransitionable)というトリガーをonにする
							this.animator.SetTrigger("isTransitionable");
							//時刻を戻してカウントし直し
							this.m_fTimer = 0.0f;
						}
						//もしステートが変われるステートだったら
						if (this.IsStateTransitionable())
						{
							//次のステートに強制的にシフトする
							this.StateTransition();
							//移動停止
							path_control.bMove = false;
						}

					}
					break;
				// Outside Walk the animator controller decides the timing, and this code follows
				// it once the matching named state is left.
				default:
					//もしステートが変わっていないのにステートが変われるステートだったら
					if (this.IsStateTransitionable())
					{
						//次のステートに強制的にシフトする
						this.StateTransition();
					}
					break;
			}
		}
	}
}
