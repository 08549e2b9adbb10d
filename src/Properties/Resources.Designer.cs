namespace RestPad.Properties
{
    using System.Drawing;
    using System.Resources;

    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (Resources.resourceManager == null)
                {
                    Resources.resourceManager = new ResourceManager("RestPad.Properties.Resources", typeof(Resources).Assembly);
                }

                return Resources.resourceManager;
            }
        }

        internal static Bitmap GoArrow
        {
            get { return (Bitmap)Resources.ResourceManager.GetObject("GoArrow"); }
        }

        internal static Bitmap DownArrow
        {
            get { return (Bitmap)Resources.ResourceManager.GetObject("DownArrow"); }
        }
    }
}
