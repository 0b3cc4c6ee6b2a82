// Stand-in for the Softicate framework's ProductInfo (not served by any registry):
// the registered product's name, version, description, image and year.
using System;
using System.Drawing;

namespace Softicate.Framework.Common.Types
{
    public class ProductInfo
    {
        public ProductInfo(string pName, Version pVersion, string pDescription, Image pImage, string pPurchaseUrl, string pShortName)
        {
            Name = pName;
            Version = pVersion;
            Description = pDescription;
            Image = pImage;
        }

        public static ProductInfo CurrentProduct { get; set; }

        public string Name { get; private set; }

        public Version Version { get; private set; }

        public string Description { get; private set; }

        public Image Image { get; private set; }

        public int Year { get; set; }
    }
}
