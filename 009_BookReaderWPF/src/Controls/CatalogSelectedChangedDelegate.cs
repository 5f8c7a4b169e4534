/*
 * Signature for handlers notified with the selected Catalog and its sender.
 */
using BookCore.Entity;

namespace BookReader.WPF.Controls
{
    public delegate void CatalogSelectedChangedDelegate(object sender, Catalog catalog);
}
