/*
 * Base for connection states that keep their owning ServerConnectionController and implement
 * OnEnter and OnExit.
 */
using ElroRia.RockyCore.MessageHandling;

namespace ElroRia.RockyCore.MessageHandling
{
	public abstract class AConnectionState 
    {
        protected ServerConnectionController context;

        public abstract void OnEnter();

        public abstract void OnExit();

        public AConnectionState(ServerConnectionController pContext)
        {
            this.context = pContext;
        }
	}
}
