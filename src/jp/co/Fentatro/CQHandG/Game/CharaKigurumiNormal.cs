/*
 * Cycles seven states starting from Waiting and sets animator bools for one motion pattern. It
 * also switches the huusen objects between their default and Fly variants. initialize runs after
 * the parent setup: it picks this class's state, applies the inspector pattern and resets the
 * objects. The Set methods can also be called later.
 */
using System.Collections.Generic;
using UnityEngine;

namespace jp.co.Fentatro.CQHandG.Game
{
    public class CharaKigurumiNormal : CharaKigurumi
    {
        // 風船関連
        public GameObject huusenR;
        public GameObject huusenRFly;
        public GameObject huusenL;
        public GameObject huusenLFly;

        public enum MortionPattern
        {
            Handout,
            LetGoR,
            LetGoL,
        }

        public MortionPattern pattern;

        protected override void initialize()
        {
            // Base sets the states; the current one is then this class's own, from Waiting. The bools
            // below need animator, which Initialize assigns before this runs.
            base.initialize();
            // Walk is not in this class's list, so the parent Update always takes its default
            // branch. States advance only when the animator leaves each named state, and Update
            // never sets bMove for this character.
            m_eState = new KigurumiMotionState(KigurumiMotionState.Waiting);

            // アニメーションパターンをセット
            SetMortionPattern(pattern);

            // 風船をデフォに設定
            // 右 : ◎風船R, × 風船RFly
            // 左 : ◎風船L, × 風船LFly
            SetHuusenDefault();

        }

        // アニメーションパターンをセットするメソッド
        public void SetMortionPattern(MortionPattern p)
        {
            pattern = p;
            // All three bools are cleared first, so at most one pattern is set at a time.
            animator.SetBool("Handout", false);
            animator.SetBool("LetGoL", false);
            animator.SetBool("LetGoR", false);
            switch (pattern)
            {
                case MortionPattern.Handout:
                    animator.SetBool("Handout", true);
                    break;
                case MortionPattern.LetGoL:
                    animator.SetBool("LetGoL", true);
                    break;
                case MortionPattern.LetGoR:
                    animator.SetBool("LetGoR", true);
                    break;
            }
        }

        /// <summary>
        /// Right and left are separate pairs, and each of these three methods leaves exactly one
        /// object of each pair active.
        /// </summary>
        public void SetHuusenDefault()
        {
            huusenR.SetActive(true);
            huusenRFly.SetActive(false);
            huusenL.SetActive(true);
            huusenLFly.SetActive(false);
        }

        /// <summary>
        /// Flying one side restores the other side to default, so these methods never leave both
        /// sides flying.
        /// </summary>
        public void SetHuusenRightFly()
        {
            huusenR.SetActive(false);
            huusenRFly.SetActive(true);
            huusenL.SetActive(true);
            huusenLFly.SetActive(false);
        }

        public void SetHuusenLeftFly()
        {
            huusenR.SetActive(true);
            huusenRFly.SetActive(false);
            huusenL.SetActive(false);
            huusenLFly.SetActive(true);
        }

        //状態を表すクラス
        public new class KigurumiMotionState : MotionState
        {
			public const int Waiting = 2;
			public const int Step = 3;
			public const int Handout = 4;
			public const int LetGoR = 5;
			public const int InflateR = 6;
			public const int LetGoL = 7;
			public const int InflateL = 8;

            public KigurumiMotionState() : base()
            {
            }

            public KigurumiMotionState(int v) : base(v)
            {
            }

            /// <summary>
            /// Values 2 to 8 match the names below by position; for example, LetGoR, value 5, is at
            /// index 3, Letgo_R.
            /// </summary>
            public override List<int> GetValues()
            {
                List<int> values = new List<int>();
                values.Add(Waiting);
                values.Add(Step);
                values.Add(Handout);
                values.Add(LetGoR);
                values.Add(InflateR);
                values.Add(LetGoL);
                values.Add(InflateL);
                return values;
            }

            public override List<string> GetNames()
            {
                List<string> names = new List<string>();
                names.Add("WaitingA");
                names.Add("Step");
                names.Add("Handout");
                names.Add("Letgo_R");
                names.Add("inflate_R");
                names.Add("Letgo_L");
                names.Add("inflate_L");
                return names;
            }

            /// <summary>
            /// After InflateL the cycle wraps to Waiting. GetMotionName needs a value from 2 to 8,
            /// which the parameterless constructor, leaving 0, does not give.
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
