/*
 * A buff keyed by uid and template id. Its add and remove steps only pass isSelf on to BuffBase,
 * so all of its effect comes from the base class.
 */
using DevelopEngine;

    public class BuffAddGoldProduce : BuffBase
    {
        public BuffAddGoldProduce(uint buffUid, int templateId)
            : base(buffUid, templateId)
        {

        }

        /// <summary>
        /// 添加buff
        /// </summary>
        /// <param name="isSelf"></param>
        public override void AddBuff(bool isSelf)
        {
            base.AddBuff(isSelf);
        }

        /// <summary>
        /// 移除buff
        /// </summary>
        /// <param name="isSelf"></param>
        public override void RemoveBuff(bool isSelf)
        {
            base.RemoveBuff(isSelf);
        }
    }
