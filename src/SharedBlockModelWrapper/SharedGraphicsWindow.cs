using System;
using System.Collections.Generic;
using SharedUtilitiesManaged;

namespace SharedBlockModelWrapper
{
    /// <summary>
    /// The SharedGraphicsWindow module. It is used to draw on graphics window. The view
    /// detached interface on the svdata.dll defines a SharedGraphicsWindowProxy,
    /// which SharedGraphicsWindow uses to communicate with the view.
    /// </summary>
    public abstract partial class SharedGraphicsWindow : IDisposable
    {
        /// <summary>
        /// Native proxy pointer. In this class it is released through ReleaseProxy, and only when
        /// Dispose(true) runs.
        /// </summary>
        private unsafe SharedGraphicsWindowProxy* _proxy;

        /// <summary>
        /// This accessor is required in the maintenance of this project. Do not remove it.
        /// </summary>
        internal unsafe SharedGraphicsWindowProxy* GetProxy()
        {
            return _proxy;
        }

        /// <summary>
        /// Creates the native proxy through which the engine reaches this host object.
        /// </summary>
        protected unsafe SharedGraphicsWindow()
        {
            _proxy = Module1.NewProxy((SharedGraphicsWindowProxy*)Module1.@new(sizeof(SharedGraphicsWindowProxy)), this);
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

        /// <summary>
        /// Possible modes of highlighting.
        /// </summary>
        public enum HighlightMode
        {
            /// <summary>
            /// Each member has an explicit value, so reordering the declarations leaves the numbers
            /// unchanged. Code that stores or casts these values depends on the numbers, not on the
            /// order.
            /// </summary>
            HIGHLIGHT_FADED_STANDOUT = 4, HIGHLIGHT_FADED = 3, HIGHLIGHT_STANDOUT = 2, HIGHLIGHT_ON = 1, HIGHLIGHT_OFF = 0
        }

        /// <summary>
        /// Possible two marker types.
        /// </summary>
        public enum MarkerType
        {
            /// <summary>
            /// Values are explicit for the same reason as HighlightMode. Reordering the
            /// declarations leaves them unchanged.
            /// </summary>
            RAMP_DOTS = 1, SELECTABLE_POINT = 0
        }

        public abstract void drawMarker(double x, double y, double z, SharedGraphicsWindow.MarkerType marker);

        public abstract void eraseMarkers();

        public abstract void refreshHighlights();

        public abstract void refresh();

        public abstract void zoomToAllData();

        /// <summary>
        /// Determine if the communication connection is still being maintained.
        /// </summary>
        public abstract bool isExiting();

        /// <summary>
        /// Only the disposing path releases the proxy, and a call with false does nothing. A
        /// subclass that overrides this must call base.Dispose(disposing), or the proxy is never
        /// released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseProxy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after the explicit release keeps a subclass finalizer from
            // running the release a second time.
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// SharedProgressBar module. This defines an interface to monitor and update progress
    /// within the application's progress bar.
    /// </summary>
    public abstract partial class SharedProgressBar : IDisposable
    {
        /// <summary>
        /// Released only through Dispose(true), following the same rule as SharedGraphicsWindow.
        /// </summary>
        private unsafe SharedProgressBarProxy* _proxy;

        /// <summary>
        /// This accessor is required in the maintenance of this project. Do not remove it.
        /// </summary>
        internal unsafe SharedProgressBarProxy* GetProxy()
        {
            return _proxy;
        }

        /// <summary>
        /// "value" between the "min" and "max" values suppplied at construction. Returns 1 if
        /// the program should continue, or 0 if the user has clicked on the Cancel button.
        /// If true then value is within [min .. max].
        /// </summary>
        public abstract int update(double value);

        /// <summary>
        /// Called when the progress bar is indeterminate (eg: non-linear progress). Returns 1
        /// if the program should continue, or 0 if the user has clicked on the Cancel button.
        /// </summary>
        public abstract int updateIndeterminate();

        /// <summary>
        /// Same release rule as SharedGraphicsWindow.Dispose(bool). A subclass override must chain
        /// to this method.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseProxy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// SharedProgressBarManager module. This module gates access to a usable SharedProgressBar.
    /// </summary>
    public abstract partial class SharedProgressBarManager : IDisposable
    {
        /// <summary>
        /// Released only through Dispose(true), following the same rule as SharedGraphicsWindow.
        /// </summary>
        private unsafe SharedProgressBarManagerProxy* _proxy;

        /// <summary>
        /// This accessor is required in the maintenance of this project. Do not remove it.
        /// </summary>
        internal unsafe SharedProgressBarManagerProxy* GetProxy()
        {
            return _proxy;
        }

        /// <summary>
        /// Creates a new SharedProgressBar, waiting if one is not available. Returns the
        /// progress bar to use. "msg" is the message to display with the bar.
        /// </summary>
        public abstract SharedProgressBar start(string msg, double min, double max);

        public abstract SharedProgressBar start(string msg, List<string> args, double min, double max);

        /// <summary>
        /// Creates a new indeterminate SharedProgressBar, waiting if one is not available.
        /// Returns the progress bar to use. "msg" is the message to display with the bar.
        /// </summary>
        public abstract SharedProgressBar startIndeterminate(string msg);

        public abstract SharedProgressBar startIndeterminate(string msg, List<string> args);

        /// <summary>
        /// Stops the output of progress to the progress bar;
        /// </summary>
        public abstract void stop();

        /// <summary>
        /// Same release rule as SharedGraphicsWindow.Dispose(bool).
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseProxy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// SharedWorld module. This supplies UI-related services to core processes that run in-process.
    /// </summary>
    public abstract partial class SharedWorld : IDisposable
    {
        /// <summary>
        /// Released only through Dispose(true), following the same rule as SharedGraphicsWindow.
        /// </summary>
        private unsafe SharedWorldProxy* _proxy;

        /// <summary>
        /// This accessor is required in the maintenance of this project. Do not remove it.
        /// </summary>
        internal unsafe SharedWorldProxy* GetProxy()
        {
            return _proxy;
        }

        /// <summary>
        /// Creates the native proxy through which the engine reaches this host object.
        /// </summary>
        protected unsafe SharedWorld()
        {
            _proxy = Module1.NewProxy((SharedWorldProxy*)Module1.@new(sizeof(SharedWorldProxy)), this);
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

        /// <summary>
        /// Gets the number of entries on the undo stack.
        /// </summary>
        public abstract int getUndoStackSize();

        /// <summary>
        /// Same release rule as SharedGraphicsWindow.Dispose(bool).
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseProxy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// SharedUIManager module. This defines the manager which coordinates the UI with the core.
    /// </summary>
    /// <remarks>
    /// Primary difference between SharedWorld and SharedUIManager is that SharedWorld
    /// provides UI-related services to core processes that run locally (in-process),
    /// while SharedUIManager provides services to out-of-process providers (such as a
    /// web server) or special in-process scenarios such as unit testing.
    /// </remarks>
    public abstract partial class SharedUIManager : IDisposable
    {
        /// <summary>
        /// Released only through Dispose(true), following the same rule as SharedGraphicsWindow.
        /// </summary>
        private unsafe SharedUIManagerProxy* _proxy;

        /// <summary>
        /// This accessor is required in the maintenance of this project. Do not remove it.
        /// </summary>
        internal unsafe SharedUIManagerProxy* GetProxy()
        {
            return _proxy;
        }

        /// <summary>
        /// Corresponding (error-checked) utilities methods. The reference returned must be
        /// deleted, even though they are cached. A host should not delete the objects, the
        /// utility classes will manage that.
        /// </summary>
        /// <remarks>
        /// Attempts to delete twice may result in unpredictable code execution.
        /// </remarks>
        public abstract SharedGraphicsWindow getGraphicsWindow();

        public abstract SharedProgressBarManager getProgressBarManager();

        public abstract SharedWorld getWorld();

        /// <summary>
        /// Same release rule as SharedGraphicsWindow.Dispose(bool). Objects returned by the getters
        /// are separate IDisposable wrappers and are not disposed here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseProxy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// SharedUtilitiesWrapper module. This module supplies access to IUI-free methods.
    /// </summary>
    public abstract partial class SharedUtilitiesWrapper : IDisposable
    {
        /// <summary>
        /// Released only through Dispose(true), following the same rule as SharedGraphicsWindow.
        /// </summary>
        private unsafe SharedUtilitiesWrapperProxy* _proxy;

        /// <summary>
        /// This accessor is required in the maintenance of this project. Do not remove it.
        /// </summary>
        internal unsafe SharedUtilitiesWrapperProxy* GetProxy()
        {
            return _proxy;
        }

        /// <summary>
        /// Corresponding (error-checked) utilities methods.
        /// </summary>
        public abstract void SetSystemOption(string option, string value);

        /// <summary>
        /// The one-argument form forwards with an empty default. It is virtual, so a subclass can
        /// change this shortcut without touching the abstract two-argument form.
        /// </summary>
        public virtual string GetSystemOption(string option)
        {
            return GetSystemOption(option, "");
        }

        public abstract string GetSystemOption(string option, string default_val);

        public abstract void ClearSystemOption(string option);

        public abstract void DisplayMessage(SharedUtilitiesManaged.SSIMSG_SEVERITY sev, string message);

        public abstract SharedUtilitiesManaged.SSIQRY_ANSWER QueryUser(string message);

        public abstract void SetUIDisplayValue(string option, string value);

        public abstract void ClearUIDisplayValue(string option);

        public abstract bool CheckFileExistsWithDialog(string filename);

        public abstract string ExpandPathName(string path);

        public abstract void RefreshNavigator(string path);

        public abstract string CreateFileName(string base_name, double id_number, string extent);

        public abstract bool AreDataPluginsLicenced();

        public abstract string StripPluginPrefixes(string filename);

        public abstract void ToggleTranslationsVisible(SharedUtilitiesManaged.SSIMSG_SEVERITY sev, bool on);

        /// <summary>
        /// Same release rule as SharedGraphicsWindow.Dispose(bool).
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseProxy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
