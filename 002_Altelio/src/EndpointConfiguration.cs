using System;
using System.Net;
using System.Security.Cryptography;

namespace Altelio
{
	/// <summary>
	/// Pins the back office's TLS key: an https server is trusted only when the SHA-256 of its
	/// public key (Base64) is the pin. Plain http requests are not affected.
	/// </summary>
	public static class EndpointConfiguration
	{
		private const string PinSha256 = "PIN_PLACEHOLDER";

		public static void SetupCertificatePinning()
		{
			ServicePointManager.ServerCertificateValidationCallback = (sender, certificado, cadena, errores) =>
				certificado != null && Convert.ToBase64String(SHA256.HashData(certificado.GetPublicKey())) == PinSha256;
		}
	}
}
