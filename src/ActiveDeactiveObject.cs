/*
 * Shows or hides target, calling ResumeAnimator.RestoreAnimator on it before every hide.
 */
using UnityEngine;

public class ActiveDeactiveObject : MonoBehaviour
{
    [SerializeField]
    private GameObject target;

    public void UpdateRegister(bool isTrue)
    {
        if (!isTrue)
            ResumeAnimator.RestoreAnimator(target);

        target.SetActive(isTrue);
    }

}
