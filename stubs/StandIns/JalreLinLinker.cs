// Stand-in for JalreLinLinker.dll. The converters of the older file versions can't know those
// formats: they refuse (0). The program's caller of the .tp2/.tp3 converter does not look at the
// refusal: it shows its old-version notice, then an empty layout named after the file. The
// scanner is not a device here: ScanImage writes the image file named by the environment variable
// ALRINEX_SCANNER_IMAGE to the asked path (0 when none is set, which the program takes as a
// cancelled scan).
using System;
using System.Drawing;
using System.IO;
using Alrinex.Extension;

namespace Alrinex.StandIns
{
    public static class JalreLinLinker
    {
        public static int OpenOldVersinFile(string strOpenFileName, string strTmpXmlFile)
        {
            return 0;
        }

        public static int OpenOldTableFile(string strOpenFileName, string strTmpXmlFile)
        {
            return 0;
        }

        public static int SaveAsOldTableFile(string strOpenFileName, string strTmpXmlFile)
        {
            return 0;
        }

        public static int ScanImage(string strOutFile, IntPtr hWnd)
        {
            string strSource = Environment.GetEnvironmentVariable("ALRINEX_SCANNER_IMAGE");
            if (String.IsNullOrEmpty(strSource) || !File.Exists(strSource))
                return 0;
            using (Bitmap bmp = ImageCodec.Decode(strSource))
            {
                if (bmp == null)
                    return 0;
                ImageCodec.Encode(bmp, strOutFile);
            }
            return 1;
        }

        public static int SelectScanner()
        {
            return 1;
        }
    }
}
