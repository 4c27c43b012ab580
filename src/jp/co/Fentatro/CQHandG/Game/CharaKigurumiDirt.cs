/*
 * Reuses the parent's Update loop but swaps in its own state class, whose third state replaces
 * brandish.
 */
using System.Collections.Generic;
using UnityEngine;

namespace jp.co.Fentatro.CQHandG.Game
{
    public class CharaKigurumiDirt : CharaKigurumi
    {
        // The states are this class's own, so the animator names checked are Walk, WaitingB and Shudder.
        protected override void initialize()
        {
            // The base call sets both states from the parent's class, and only the current one is
            // replaced. m_eStatePre stays the parent's Brandish, value 3, which differs from Walk,
            // so the first walk setup still runs.
            base.initialize();
            m_eState = new KigurumiMotionState();
        }

        //状態を表すクラス（歩く、待機、震えるの３状態）
        public new class KigurumiMotionState : MotionState
        {
            public const int Waiting = 2;
            /// <summary>
            /// Shudder has the same number, 3, as the parent's Brandish, so any check done by value
            /// treats the two as equal.
            /// </summary>
            public const int Shudder = 3;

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
                values.Add(Shudder);
                return values;
            }

            public override List<string> GetNames()
            {
                List<string> names = new List<string>();
                names.Add("Walk");
                names.Add("WaitingB");
                names.Add("Shudder");
                return names;
            }

            /// <summary>
            /// Builds this class's states, so the Shudder name survives when the cycle wraps.
            /// </summary>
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
    }
}
