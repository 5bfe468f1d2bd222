/*npc动画事件*/
using UnityEngine;
using System.Collections;

public class NpcAnimationEvent : MonoBehaviour
{
  public delegate void FrameEventStartCallBack();

  public delegate void FrameEventEndCallBack();

  public Transform OriginalAnimation;

  /// <summary>
  /// Normalized time, where 1 is one full play, at which the start callback fires; 0.5 fires
  /// halfway through the clip.
  /// </summary>
  public float AnimPercentage;

  [HideInInspector]
  public bool IsPlayAnimation;

  public FrameEventStartCallBack NpcAttackAnimationStart;

  public FrameEventEndCallBack NpcAttackAnimationEnd;

  private string m_animName = string.Empty;

  /// <summary>
  /// Only stores the clip name; Update watches nothing until a caller also sets IsPlayAnimation and
  /// assigns callbacks.
  /// </summary>
  public void GetAnimationNameAndTran(string name)
  {
    m_animName = name;
  }

  private void Start()
  {}

  private void Update()
  {
    if (IsPlayAnimation)
    {
      if (animation.IsPlaying(m_animName))
      {
        if (animation[m_animName].normalizedTime >= AnimPercentage && NpcAttackAnimationStart != null)
        {
          NpcAttackAnimationStart();
          // Each callback is cleared after firing, so it runs once and must be reassigned for the
          // next play.
          NpcAttackAnimationStart = null;

          if (OriginalAnimation != null)
          {
            OriginalAnimation.gameObject.SetActive(false);
          }
        }

        // The clip counts as finished at 95% of its length, and clearing IsPlayAnimation stops
        // further polling.
        if (animation[m_animName].normalizedTime >= 0.95f)
        {
          IsPlayAnimation = false;
          if (NpcAttackAnimationEnd != null)
          {
            NpcAttackAnimationEnd();
            NpcAttackAnimationEnd = null;
          }

          StartCoroutine("SetActiveTrue");
        }
      }
    }
  }

  /// <summary>
  /// Re-shows OriginalAnimation two seconds after the clip ends; without one it just waits a frame.
  /// </summary>
  private IEnumerator SetActiveTrue()
  {
    if (OriginalAnimation != null)
    {
      yield return new WaitForSeconds(2f);

      OriginalAnimation.gameObject.SetActive(true);
    }
    else
    {
      yield return null;
    }
  }
}
