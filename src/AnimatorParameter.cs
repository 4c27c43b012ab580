/*
 * Asset that holds an animator controller reference and a list of parameter entries, each pairing
 * a parameter type with an integer name hash.
 */
using UnityEngine;

public class AnimatorParameter : ScriptableObject
{
    [SerializeField]
    private RuntimeAnimatorController animatorController;

    public AnimatorParameterInfo[] parameterInfos = null;

    [System.Serializable]
    public struct AnimatorParameterInfo
    {
        public enum ParameterType
        {
            NONE    = 0,
            BOOL    = 1,
            FLOAT   = 2,
            INT     = 3,
            TRIGGER = 4,
        }

        public ParameterType type;
        public int           hashName;
    }
}
