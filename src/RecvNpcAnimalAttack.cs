/*npc攻击对方渲染主类*/
using UnityEngine;
using DevelopEngine;

/// <summary>
/// Every method is empty, so attaching this component has no effect.
/// </summary>
public class RecvNpcAnimalAttack : MonoBehaviour
{
  private GameObject m_effect;

  private void Start()
  {}

  private void Update()
  {}

  public void AttackOpponent()
  {}
}
