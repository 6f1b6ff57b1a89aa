/*
 * Holds a license-server client, a native LicenseUpdate pointer and an alert window handle.
 * Initialize replaces the constructor's nulls for these three with the caller's values, but
 * pLicFile_ stays null.
 */
using AutoUpdate.WebSvcLicSvr;

internal unsafe class LicenseUpdateCallBacks
{
	public LicenseUpdateCallBacks()
	{
		pinfo_ = null;
		oLicSvr_ = null;
		pLicFile_ = null;
		hWndAlert_ = null;
	}

	/// <summary>
	/// Set at start of process.
	/// </summary>
	public void Initialize(LicSvr oLicSvr, IXTADOR.LicenseUpdate* pinfo, HWND__* hWndAlert)
	{
		oLicSvr_ = oLicSvr;
		pinfo_ = pinfo;
		hWndAlert_ = hWndAlert;
	}

	private IXTADOR.LicenseUpdate* pinfo_;
	private LicSvr oLicSvr_;
	private LicenseFileStruct pLicFile_;

	private HWND__* hWndAlert_;
}
