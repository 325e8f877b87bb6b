// Stand-in for the licence library, which is not available here. It refuses every licence:
// the constructor always throws InvalidLicenseException, so the program runs in evaluation
// mode (ApplicationController.License stays null). It knows no licence format and no key.
using System;
using System.IO;

namespace DalmeTia.KennelKeeper.Licensing
{
	public class License
	{
		private string _product;
		private string _ftpUserName;
		private string _ftpPassword;
		private bool _useHosting;

		public License(Stream stream)
		{
			throw new InvalidLicenseException();
		}

		public string Product
		{
			get { return _product; }
		}

		public string FtpUserName
		{
			get { return _ftpUserName; }
		}

		public string FtpPassword
		{
			get { return _ftpPassword; }
		}

		public bool UseHosting
		{
			get { return _useHosting; }
		}
	}

	public class InvalidLicenseException : Exception
	{
		public InvalidLicenseException()
			: base("The license is not valid.")
		{
		}
	}
}
