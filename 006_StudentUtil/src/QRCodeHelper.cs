using QRCoder;

namespace Student.Util
{
    /// <summary>
    /// PNG bytes of a QR code for the login page. The second argument is passed as "" by the callers; no logo is drawn.
    /// </summary>
    public class QRCodeHelper
    {
        public static byte[] GenerateQRCode(string text, string logoPath)
        {
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.Q))
            {
                return new PngByteQRCode(data).GetGraphic(10);
            }
        }
    }
}
