/*
 * Keeps version and serial strings, an update-service object, a native OnlineNews pointer and a
 * window handle, all starting null.
 */
using AutoUpdate.WebSvcAutoUpdate;

internal unsafe class OnlineNewsCallBacks
{
	public OnlineNewsCallBacks()
	{
		oUpdate_ = null;
		pinfo_ = null;
		hWndAlert_ = null;
	}

	private string sCurrentVersion_;
	private string sCurrentBuild_;
	private string sLastSerialNum_;

	private GeoStudio oUpdate_;

	private IXTADOR.OnlineNews* pinfo_;

	private HWND__* hWndAlert_;
}
