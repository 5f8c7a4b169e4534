using QRCoder;

namespace Rostrum.Util
{
    public class QRCodeHelper
    {
        /// <summary>
        /// PNG image of a QR code holding text.
        /// </summary>
        public static byte[] GenerateQRCode(string text)
        {
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.Q))
            {
                return new PngByteQRCode(data).GetGraphic(10);
            }
        }
    }
}
