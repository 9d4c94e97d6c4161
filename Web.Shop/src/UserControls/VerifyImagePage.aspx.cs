/*
 * Serves a captcha image as a GIF. Page_Load creates a four-digit code and stores it in the
 * session under CheckCode, where the registration page compares and then removes it. It then draws
 * the code on a small noisy bitmap and writes the image bytes as the whole response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web.SessionState;
using System.IO;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;

namespace Web.Shop.UserControls
{
    public class VerifyImagePage : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            CreateCheckCodeImage(GenerateCheckCode());
        }

        /// <summary>
        /// 生成随机码function
        /// </summary>
        /// <returns></returns>
        private string GenerateCheckCode()
        {
            int number;
            char code;
            string checkCode = string.Empty;

            RNGCryptoServiceProvider random = new RNGCryptoServiceProvider();
            byte[] buffer = new byte[4];

            for (int i = 0; i < 4; i++)
            {
                random.GetBytes(buffer);
                // Masking off the sign bit keeps number non-negative, so number % 10 is 0 to 9 and
                // code is a digit. For example, bytes reading as -5 become 2147483643, which ends
                // in 3 and gives '3'.
                number = BitConverter.ToInt32(buffer, 0) & int.MaxValue;
                code = (char)('0' + (char)(number % 10));

                checkCode += code.ToString();
            }
            // The code is stored before drawing, so the session value matches the image sent; each
            // request replaces the previous code.
            Session["CheckCode"] = checkCode;
            return checkCode;
        }

        /// <summary>
        /// 生成图画
        /// </summary>
        /// <param name="checkCode"></param>
        private void CreateCheckCodeImage(string checkCode)
        {
            // A blank code produces no image. GenerateCheckCode always returns four digits, so
            // this return is not reached from Page_Load.
            if (checkCode == null || checkCode.Trim() == string.Empty)
                return;

            // The width is 12.5 px per character rounded up, so four characters give 50 px, and
            // the height is fixed at 22 px.
            Bitmap image = new Bitmap((int)Math.Ceiling((checkCode.Length * 12.5)), 22);
            Graphics g = Graphics.FromImage(image);

            try
            {
                //　ｒａｎｄｏｍ　ｃｌａｓｓ
                Random random = new Random();

                // ｃｌｅａｒ　ｉｍａｇｅ　ｂａｋｇｒｏｕｎｄ
                g.Clear(System.Drawing.Color.White);

                //　ｐａｉｎｔ　ｒａｎｄｏｍ　ｌｉｎｅｓ
                for (int i = 0; i < 25; i++)
                {
                    // Draws 25 silver lines between random points inside the bitmap, underneath
                    // the text.
                    int x1 = random.Next(image.Width);
                    int x2 = random.Next(image.Width);
                    int y1 = random.Next(image.Height);
                    int y2 = random.Next(image.Height);

                    g.DrawLine(new Pen(System.Drawing.Color.Silver), x1, y1, x2, y2);
                }

                Font font = new System.Drawing.Font("Arial", 14, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic));
                // Maroon-to-red gradient spanning the whole image at a 1.2 degree angle.
                System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, image.Width, image.Height), Color.Maroon, Color.Red, 1.2f, true);


                g.DrawString(checkCode, font, brush, 1, 2);

                //　ｐａｉｎｔ　ｒａｎｄｏｍ　ｄｏｔｓ
                for (int i = 0; i < 50; i++)
                {
                    int x = random.Next(image.Width);
                    int y = random.Next(image.Height);

                    // Random.Next() returns a non-negative int, and it is used as ARGB. Its top
                    // bit is therefore 0, so alpha is 0 to 127 and the dots are partly
                    // transparent.
                    image.SetPixel(x, y, Color.FromArgb(random.Next()));
                }

                // ｄｒａｗ　ａ　ｒａｎｄｏｍ　ｒｅｃｔａｎｇｌｅ　ｒｏｕｎｄ　ｃｈｅｃｋ　ｉｍａｇｅ
                g.DrawRectangle(new Pen(Color.Silver), 0, 0, image.Width - 1, image.Height - 1);

                //保存图象数据
                MemoryStream stream = new MemoryStream();
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Gif);

                //输出图象到页面
                Response.ClearContent();
                // ClearContent has just dropped anything already buffered, so the response body
                // holds only the GIF bytes.
                Response.ContentType = "image/Gif";
                Response.BinaryWrite(stream.ToArray());
            }
            finally
            {
                // The Graphics object and the bitmap are released even if drawing or saving
                // throws.
                g.Dispose();
                image.Dispose();
            }
        }
    }
}
