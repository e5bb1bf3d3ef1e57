using SharedUtilitiesManaged;

namespace SharedBlockModelWrapper
{
    public abstract partial class SharedProgressBar
    {
        /// <summary>
        /// Creates the native proxy through which the engine reaches this host object.
        /// </summary>
        protected unsafe SharedProgressBar()
        {
            _proxy = Module1.NewProxy((SharedProgressBarProxy*)Module1.@new(sizeof(SharedProgressBarProxy)), this);
        }

        /// <summary>
        /// Releases the proxy once: its destructor, then delete. The cleared pointer makes a second
        /// call do nothing.
        /// </summary>
        private unsafe void ReleaseProxy()
        {
            if (_proxy != null)
            {
                Module1.DeleteProxy(_proxy);
                Module1.delete(_proxy);
                _proxy = null;
            }
        }
    }
}
