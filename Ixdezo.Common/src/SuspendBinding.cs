/*
 * Stops a control's bindings from writing values back to their data sources until disposal, when
 * each binding is set to write back on every property change, whatever mode it had before; meant
 * for a using block.
 */
using System.Windows.Forms;

namespace Ixdezo.Common
{
    public class SuspendBinding : System.IDisposable
    {
        private readonly Control _ctrl;
        /// <summary>
        /// Set on first disposal so that later Dispose calls leave the bindings alone.
        /// </summary>
        private bool _disposed;

        public SuspendBinding(Control ctrl)
        {
            _ctrl = ctrl;
            SetUpdateMode(DataSourceUpdateMode.Never);
        }

        private void SetUpdateMode(DataSourceUpdateMode mode)
        {
            foreach (Binding b in _ctrl.DataBindings)
            {
                b.DataSourceUpdateMode = mode;
            }
        }

        public void Dispose(bool disposing)
        {
            if (_disposed)
                return;
            SetUpdateMode(DataSourceUpdateMode.OnPropertyChanged);
            _disposed = true;
        }

        public void Dispose()
        {
            try
            {
                Dispose(true);
            }
            finally
            {
                System.GC.SuppressFinalize(this);
            }
        }
    }
}
