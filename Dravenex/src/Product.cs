using Microsoft.Win32;

namespace Dravenex
{
    class Product
    {
        public const string AssemblyVersion         = "21.0.1.0";
        public const string AssemblyFileVersion     = "21.0.1.0";
        public const string ProductVersion          = "2021.00.01";
        public const string Copyright               = "© 2021 DRAVENEX Corporation SAS";

        public const string ServiceName             = "Label Print Manager";
        /// <summary>
        /// The Global\ prefix puts the named mutex in the Windows global kernel namespace, so it is
        /// visible from every session and not only the current one.
        /// </summary>
        public const string MutexName               = @"Global\READYSentKernel.Application";
        public const string SbsServiceName          = "SentinelBackupServer";
        public const string SpecialClientName       = "EFBBBFD0A1D0BBD0B0D0B2D0B020D0A3D0BAD180D0B0D0B8D0BDD0B521";
        public const string TCPreviewPrinter        = "DRAVENEX CENTRAL preview";

        /// <summary>
        /// Evaluates to 2100, the major version 21 scaled by 100.
        /// </summary>
        public const int SupportedCodeSoftVersion   = 21 * 100;
        public const int DefaultPrintEnginesCount   = 5;

        public const string MapperProductName       = "SENTINEL 2021";
        public const string MapperAppName           = "Mapper";
    }
}
