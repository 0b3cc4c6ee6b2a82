// Stand-in for the Softicate framework's ServiceBase (not served by any registry):
// a service that can be started and stopped, with the lock object its subclasses share.
namespace Softicate.Framework.Common.Services
{
    public abstract class ServiceBase
    {
        protected readonly object m_syncObj = new object();

        public virtual void Start()
        {
        }

        public virtual void Stop()
        {
        }
    }
}
