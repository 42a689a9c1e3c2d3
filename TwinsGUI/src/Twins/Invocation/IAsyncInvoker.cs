/*
 * Internal contract: report whether async invocation is required, and invoke on an owner window.
 */
using System.Windows.Forms;

namespace Twins.Invocation
{
    internal interface IAsyncInvoker
    {
        bool AsyncInvokeRequired { get; }

        void InvokeOnOwner(IWin32Window owner);
    }
}
