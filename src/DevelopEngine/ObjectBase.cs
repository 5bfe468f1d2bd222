/*
 * Root base class holding a link id and a virtual Close(isActive) that the network classes
 * override.
 */
namespace DevelopEngine
{
    public class ObjectBase
    {
        protected uint m_linkId;
        public ObjectBase()
        {

        }
        public uint LinkId
        {
            get { return m_linkId; }
            set { m_linkId = value; }
        }
        public virtual void Close(bool isActive)
        {

        }
    }
}
