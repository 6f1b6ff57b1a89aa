// Stand-ins for the web-service proxy classes that the callback classes name. The services can't
// be had here and no code calls a member of them, so each class is empty.

namespace AutoUpdate.WebSvcAutoUpdate
{
    internal class GeoStudio { }
}

namespace AutoUpdate.WebSvcLicSvr
{
    internal class LicSvr { }
    internal class LicenseFileStruct { }
}
