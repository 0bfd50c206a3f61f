// Replacement for the ThoughtWorks QR code library (not served by any registry): only the members
// that CourseToPlatform calls, handing the encoding and decoding on to ZXing.Net.
using System.Drawing;
using System.Text;
using ZXing;
using ZXing.QrCode;
using ZXing.QrCode.Internal;

namespace ThoughtWorks.QRCode.Codec.Data
{
    public class QRCodeBitmapImage
    {
        internal readonly Bitmap Bitmap;

        public QRCodeBitmapImage(Bitmap image)
        {
            Bitmap = image;
        }
    }
}

namespace ThoughtWorks.QRCode.Codec
{
    using ThoughtWorks.QRCode.Codec.Data;

    public class QRCodeEncoder
    {
        /// <summary>
        /// 1 to 40 fixes the symbol size; 0 lets the length of the text choose it.
        /// </summary>
        public int QRCodeVersion { get; set; }

        /// <summary>
        /// Four pixels a module, error correction level M.
        /// </summary>
        public Bitmap Encode(string content, Encoding encoding)
        {
            QrCodeEncodingOptions options = new QrCodeEncodingOptions
            {
                CharacterSet = encoding.WebName,
                ErrorCorrection = ErrorCorrectionLevel.M,
                Margin = 1
            };
            if (QRCodeVersion > 0)
                options.QrVersion = QRCodeVersion;
            int modules = ZXing.QrCode.Internal.Encoder.encode(content, ErrorCorrectionLevel.M, options.Hints).Matrix.Width;
            options.Width = options.Height = (modules + 2) * 4;
            BarcodeWriter writer = new BarcodeWriter { Format = BarcodeFormat.QR_CODE, Options = options };
            return writer.Write(content);
        }
    }

    public class QRCodeDecoder
    {
        /// <summary>
        /// The text of the QR code in the image, or null when none is found.
        /// </summary>
        public string decode(QRCodeBitmapImage image)
        {
            BarcodeReader reader = new BarcodeReader();
            reader.Options.PossibleFormats = new[] { BarcodeFormat.QR_CODE };
            Result result = reader.Decode(image.Bitmap);
            return result == null ? null : result.Text;
        }
    }
}
