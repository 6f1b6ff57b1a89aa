/*
 * Keeps version and serial strings, an update-service object, a native info pointer and a window
 * handle; each one is null after construction.
 */
using AutoUpdate.WebSvcAutoUpdate;

internal unsafe class LatestVersionCallBacks
{
	public LatestVersionCallBacks()
	{
		oUpdate_ = null;
		pinfo_ = null;
		hWndAlert_ = null;
	}

	private string sCurrentVersion_;
	private string sCurrentBuild_;
	private string sInstalledVersionBuild_;
	private string sLastSerialNum_;

	private GeoStudio oUpdate_;

	private IXTADOR.VersionInfo* pinfo_;

	private HWND__* hWndAlert_;
}
