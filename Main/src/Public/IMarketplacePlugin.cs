/*
 * Abstract base whose protected empty constructor lets only subclasses create instances.
 */
namespace Main.Public
{
    using System.Windows;
    using MahApps.Metro;

    public abstract class IMarketplacePlugin
    {
        protected IMarketplacePlugin()
        {
        }
    }
}
