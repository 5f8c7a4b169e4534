using System.Windows;

namespace Util
{
    /// <summary>
    /// Asks the host to show or hide its own window while a reader window (owner) is open.
    /// </summary>
    public delegate void SetOwnerVisibility(Visibility visibility, Window owner);
}
