/*
 * Picks legacy Animation clips each frame from a sprite type and a state that callers set through
 * PlayMove, StopMove and PlaySpecial. Pets idle on the Idle clip, break into Special after a
 * random idle time, and play Move in any other state. NPCs play Special once when asked and a
 * Special clip exists, dropping back to idle by themselves, and let it finish before Idle or Move
 * take over.
 */
using UnityEngine;

namespace DevelopEngine
{
    public class AnimationMove : MonoBehaviour
    {
        public ESpriteType m_spriteType;
        public PLAYERSTATE m_state;
        /// <summary>
        /// Idle seconds a pet waits before Special; integer Random.Range gives 2 to 7 at start,
        /// then 8 to 13 after each Special.
        /// </summary>
        private float sepcialTime;
        /// <summary>
        /// Idle time the pet branch has accumulated since the last Special.
        /// </summary>
        private float changeTime;
        private float moveSpeed;
        //动画速度，以免怪物一动就继续idle动画，影响玩家体验 
        public float idleAnimSpeed = 0.5f;
        public float SpecialAnimSpeed = 0.5f;
        /// <summary>
        /// Divisor that PlayMove squares to turn move speed into Move playback speed.
        /// </summary>
        public float MoveSpeedSpecificMoveAnim = 2;

        //op "Idle"  "Special" "Move"
        public string MoveAnimName = "Move";
        public string IdleAnimName = "Idle";
        public string SpecialAnimName = "Special";

        void Start()
        {
            // The Idle clip must exist: it is indexed here without the null check that Special
            // gets.
            animation[IdleAnimName].speed = idleAnimSpeed;

            if(animation[SpecialAnimName] != null)
            {
                animation[SpecialAnimName].speed = SpecialAnimSpeed;
                sepcialTime = UnityEngine.Random.Range(2, 8);
            }
            
        }

        public void PlayMove(float Speed)
        {
            m_state = PLAYERSTATE.PLAYERSTATE_WALK;
            // Scales world speed down by the square of the divisor; speed 4 with the default 2
            // plays Move at 4 / 4 = 1.0.
            moveSpeed = Speed / (MoveSpeedSpecificMoveAnim * MoveSpeedSpecificMoveAnim);
        }
        public void StopMove()
        {
            m_state = PLAYERSTATE.PLAYERSTATE_IDLE;
        }
        public void PlaySpecial()
        {
            m_state = PLAYERSTATE.PLAYERSTATE_SPECIAL;
        }
        
        void Update()
        {
            switch (m_spriteType)
            {
                case ESpriteType.ESpriteType_Pet:
                    {
                        if (m_state == PLAYERSTATE.PLAYERSTATE_IDLE)
                        {
                            changeTime += Time.deltaTime;
                            // Special starts once the accumulated idle time reaches the random
                            // threshold; until then Idle is crossfaded in unless a Special that is
                            // still playing should finish first.
                            if (changeTime >= sepcialTime && animation[SpecialAnimName] != null)
                            {
                                // Only reached when a Special clip exists; otherwise the Idle
                                // crossfade below is used.
                                if (animation[SpecialAnimName] != null)
                                {
                                    animation.CrossFade(SpecialAnimName, 0.1f);
                                    changeTime = 0.0f;
                                    sepcialTime = UnityEngine.Random.Range(8, 14);
                                }
                            }
                            else if (!animation.IsPlaying(SpecialAnimName))
                                animation.CrossFade(IdleAnimName, 0.1f); 
                            
                        }
                        else if (animation[MoveAnimName] != null)
                        {
                            // Reached for both the walk and the special state, so a pet told to
                            // PlaySpecial plays Move.
                            animation[MoveAnimName].speed = moveSpeed;
                            animation.Play(MoveAnimName);
                        }
                    }
                    break;
                case ESpriteType.ESpriteType_Npc:
                    {
                        if (m_state == PLAYERSTATE.PLAYERSTATE_IDLE)
                        {
                            if (!animation.IsPlaying(SpecialAnimName) && animation[IdleAnimName] != null)
                                animation.CrossFade(IdleAnimName, 0.1f); 
                            
                        }
                        else if (m_state == PLAYERSTATE.PLAYERSTATE_SPECIAL)
                        {
                            if (animation[SpecialAnimName] != null)
                            {
                                // Special plays at normal speed here, overriding the
                                // SpecialAnimSpeed set in Start.
                                animation[SpecialAnimName].speed = 1.0f;
                                animation.CrossFade(SpecialAnimName, 0.1f);
                                // Dropping back to idle makes this a one-shot; the idle branch
                                // then waits for Special to end before crossfading to Idle.
                                m_state = PLAYERSTATE.PLAYERSTATE_IDLE;
                                changeTime = 3;
                            }
                          
                        }
                        else if(animation[SpecialAnimName] == null)
                        {
                            // Without a Special clip there is nothing to wait for, so Move starts
                            // at once.
                            if (animation[MoveAnimName] != null)
                            {
                                animation[MoveAnimName].speed = moveSpeed;
                                animation.Play(MoveAnimName);
                            }
                           
                        }else if (!animation.IsPlaying(SpecialAnimName))
                        {
                            if (animation[MoveAnimName] != null)
                            {
                                // With a Special clip, walking waits until it stops playing so
                                // that Move does not cut it off.
                                animation[MoveAnimName].speed = moveSpeed;
                                animation.Play(MoveAnimName);
                            }
                           
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
