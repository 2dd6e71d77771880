/*
 * Renders captcha text into images and returns them as byte arrays. GetCaptchaImage draws a code
 * supplied by the caller with a grey shadow. VerificationTextGenerator picks its own characters
 * through NextIndex, which uses a cryptographic generator. It draws them with random colours,
 * spacing and vertical wave lines, then uses DrawCurve for a last pass of curves.
 * RecaptchaResponse is the JSON shape of a verification reply, and no state is shared between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace BRARENEX.Common.Helpers
{
    public class CaptchaHelper
    {
        public static RecaptchaResponse ValidateCaptcha(string response, string secret, string apiUrl)
        {
            return null;
        }

        /// <summary>
        /// A null, empty or all-whitespace code returns null. Otherwise the bitmap is 21.5 px per
        /// character wide, rounded up, and 25 px high, so a 4-character code gives 86 by 25.
        /// </summary>
        public static byte[] GetCaptchaImage(string checkCode)
        {
            if (checkCode == null || checkCode.Trim() == String.Empty)
                return null;

            var image = new Bitmap((int)Math.Ceiling((checkCode.Length * 21.5)), 25);
            var f = new Font("Arial", 17, FontStyle.Bold);
            var g = Graphics.FromImage(image);

            //Fill Background
            g.FillRectangle(Brushes.WhiteSmoke, 0, 0, (int)Math.Ceiling((checkCode.Length * 21.5)), 25);

            // Draw shadow
            GraphicsPath path = new GraphicsPath();
            // The shadow is the text outline at size 20, offset to (3,3), filled and then
            // outlined. The real text is drawn over it at (2,2), so the shadow shows one pixel
            // down and to the right.
            path.AddString(checkCode, f.FontFamily, (int)f.Style,
                          20, new Point(3, 3), new StringFormat());
            g.FillPath(Brushes.Gainsboro, path);
            g.DrawPath(new Pen(Brushes.LightGray), path);

            // Draw string
            g.DrawString(checkCode, f, Brushes.DimGray, 2, 2);

            ImageConverter converter = new ImageConverter();

            // The bitmap is converted before the graphics and image are disposed, because
            // converting a disposed image would fail.
            var returnValue = (byte[])converter.ConvertTo(image, typeof(byte[]));

            g.Dispose();
            image.Dispose();

            return returnValue;
        }

        /// <summary>
        /// Builds length characters and returns the rendered image bytes. Character choice uses the
        /// cryptographic generator, while System.Random drives colours, font pick and letter
        /// spacing.
        /// </summary>
        public static byte[] VerificationTextGenerator(int length)
        {
            Random random = new Random();
            char[] chars = new char[62];
            var randomText = string.Empty;
            string[] availableFonts = { "Verdana" };

            // This array replaces the 62-slot one above, and NextIndex is given its real length
            // through Count().
            chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789!@$".ToCharArray();

            using (var rng = new RNGCryptoServiceProvider())
            {
                for (var i = 0; i < length; i++)
                {
                    randomText += chars[NextIndex(rng, chars.Count())];
                }
            }

            // Both bitmaps are 21 px per character wide and 30 px high. The image bitmap is the
            // one converted and returned, while backGround receives the inverted gradient and the
            // curves.
            var image = new Bitmap((int)Math.Ceiling((randomText.Length * 21f)), 30);
            var backGround = new Bitmap((int)Math.Ceiling((randomText.Length * 21f)), 30);

            var f = new Font(availableFonts[random.Next(availableFonts.Length)], 21, FontStyle.Bold);
            var g = Graphics.FromImage(image);

            var bg = Graphics.FromImage(backGround);


            var brush = new SolidBrush(Color.FromArgb(255, (byte)random.Next(1, 255),
                (byte)random.Next(1, 255), (byte)random.Next(1, 255)));

            var customGradientBrush = new LinearGradientBrush(new Point(0, 10),
                                                    new Point(150, 40),
                                                    Color.FromArgb(227, (byte)random.Next(1, 255), (byte)random.Next(1, 255),
                                                                   (byte)random.Next(1, 255)), Color.FromArgb(227,
                                                                                                              (byte)
                                                                                                              random.Next(1,
                                                                                                                          255),
                                                                                                              (byte)
                                                                                                              random.Next(1,
                                                                                                                          255),
                                                                                                              (byte)
                                                                                                              random.Next(1,
                                                                                                                          255)));

            var gradientBrushInvert = new LinearGradientBrush(new Point(150, 40),
                                        new Point(0, 10),
                                        Color.FromArgb(227, (byte)random.Next(1, 255), (byte)random.Next(1, 255), (byte)random.Next(1, 255)), Color.FromArgb(227, (byte)random.Next(1, 255), (byte)random.Next(1, 255), (byte)random.Next(1, 255)));

            // Both fills cover a fixed 128 by 50 area, whatever the text length.
            g.FillRectangle(customGradientBrush, 0, 0, 128, 50);
            bg.FillRectangle(gradientBrushInvert, 0, 0, 128, 50);

            //Make letters distance randomly
            var lastx = 2;
            foreach (var item in randomText)
            {
                g.DrawString(item.ToString(), f, brush, lastx, 1);
                // Each letter advances the pen 20 to 29 px, since Next(0, 10) yields 0 to 9.
                lastx = lastx + (random.Next(0, 10) + 20);
            }

            const int pi = 3;

            // y walks pixel columns 0 to 129 and is used as the x coordinate of the vertical lines
            // drawn below.
            for (int y = 0; y < 130; y++)
            {
                const int maxSinWaveX = 11;
                var ofx = new List<double> { 7, 12, 15.5, 16.5, 9, 6.5, -5, -1.3, -6.5, 10.9 };

                var canvasImageY = new List<float>();

                for (var x = 0; x < 20; x++)
                {
                    // With the 30 px height this is 30 / 4.2 = 7.14, which converts to 7.
                    int maxSinWaveY = Convert.ToInt32(image.Height / 4.2);
                    double sinVal;

                    // Even-length text uses one wave formula for every x. Odd-length text adds a
                    // per-x phase from ofx, and x from 10 to 19 all reuse its last entry, 10.9.
                    if (randomText.Length % 2 == 0)
                        sinVal = Math.Sin(y % image.Height + maxSinWaveY + Math.Sin((float)y / pi) * (maxSinWaveX / 2));
                    else
                    {
                        var ofxIndex = x;
                        if (ofxIndex >= ofx.Count)
                            ofxIndex = ofx.Count - 1;
                        sinVal = Math.Sin(y % image.Height + maxSinWaveY + Math.Sin((float)y / pi + ofx[ofxIndex]) * maxSinWaveX);
                    }

                    // Turns the sine into the matching absolute cosine, which lies between 0 and
                    // 1.
                    sinVal = Math.Sqrt(1 - sinVal * sinVal); //Pythagoras: b = sqrt(c^2 - a^2)

                    // y1 and y2 sit symmetrically about the middle; with height 30 and sinVal 0.6,
                    // y1 = round(0.4 * 15) = 6 and y2 = round(1.6 * 15) = 24. The modulo maps a
                    // value equal to the height, from sinVal 1, to 0.
                    var y1 = Convert.ToInt32(Math.Round((1 - sinVal) * image.Height / 2)) % image.Height;
                    var y2 = Convert.ToInt32(Math.Round((1 + sinVal) * image.Height / 2)) % image.Height;

                    canvasImageY.Add(y1);
                    canvasImageY.Add(y2);
                }
                //get the sum of verticle values on this line.
                var canvasImageYSum = canvasImageY.Sum();
                // The 40 collected values divided by 20 give the mean sum of one y1, y2 pair.
                var totalvhVal = canvasImageYSum;
                //get the average value
                var averageHorizontalLenth = totalvhVal / 20;
                //distance between rectagle top line and max hn colomn.
                var topLine = averageHorizontalLenth - (canvasImageY.Max());
                //distance between rectagle button line and min hn colomn.
                var buttomLine = averageHorizontalLenth - canvasImageY.Min();

                // topLine never exceeds buttomLine, since the maximum is at least the minimum, so
                // the else branch runs only when all 40 values are equal.
                if (topLine < buttomLine)
                {
                    bg.DrawLine(new Pen(Color.LightGoldenrodYellow, 1), y, 0, y, topLine);
                    g.DrawLine(new Pen(Color.LightGoldenrodYellow, 1), y, averageHorizontalLenth, y, averageHorizontalLenth + buttomLine);
                }

                else
                {
                    bg.DrawLine(new Pen(Color.LightGoldenrodYellow, 1), y, 0, y, averageHorizontalLenth - topLine);
                    g.DrawLine(new Pen(Color.LightGoldenrodYellow, 1), y, averageHorizontalLenth, y, averageHorizontalLenth + buttomLine);
                }

                //draw line from 0 of y to that position.
                bg.DrawLine(new Pen(Color.WhiteSmoke), y, 0, y, topLine);
                // These WhiteSmoke lines are drawn after the yellow ones, so wherever the spans
                // coincide WhiteSmoke is the colour that remains.
                g.DrawLine(new Pen(Color.WhiteSmoke), y, averageHorizontalLenth, y, averageHorizontalLenth + buttomLine);
            }

            // The first graphics objects end here. g and bg are reassigned below for the curve
            // pass, which draws only on backGround.
            g.Dispose();
            bg.Dispose();

            const float x1 = 0;
            var x2 = image.Width;
            var invertLgBrush = new LinearGradientBrush(new Point(image.Width, 0), new Point(0, 0), Color.Red, Color.Red);

            using (g = Graphics.FromImage(image))
            {
                using (bg = Graphics.FromImage(backGround))
                {
                    // With height 30 this draws 16 curves, for i = 0 to 15, each starting at the
                    // left edge at height 29 - i and heading towards (width, i).
                    for (var i = 0; (i <= image.Height / 2); i++)
                    {
                        DrawCurve(bg, invertLgBrush, x1, image.Height - 1 - i, x2, i);
                    }
                }
            }

            ImageConverter converter = new ImageConverter();

            var returnValue = (byte[])converter.ConvertTo(image, typeof(byte[]));

            return returnValue;
        }

        /// <summary>
        /// Rejection sampling avoids modulo bias, and max must be at least 1 because zero makes the
        /// modulo throw. For max 65, uint.MaxValue % 65 is 60, so limit is 4294967235 = 65 *
        /// 66076419, and each index below it is equally likely.
        /// </summary>
        private static int NextIndex(RandomNumberGenerator rng, int max)
        {
            var buffer = new byte[4];
            uint limit = uint.MaxValue - (uint.MaxValue % (uint)max);
            uint value;
            do
            {
                rng.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            } while (value >= limit);
            return (int)(value % (uint)max);
        }

        private static void DrawCurve(Graphics g, Brush lg, float x1, float y1, float x2, float y2)
        {
            // The += inside the arguments runs left to right, so each point builds on the last.
            // For x1 0 and x2 100 the points fall at x 0, 25, 62.5 and 90.625, so the curve stops
            // short of x2.
            g.DrawBezier(new Pen(lg, 1), new PointF(x1, y1),
                                  new PointF(x1 += (float)((x2 - x1) * 0.25), y1 += (float)((y2 - y1) * 0.25)),
                                  new PointF(x1 += (float)((x2 - x1) * 0.5), y1 += (float)((y2 - y1) * 0.5)),
                                  new PointF(x1 + (float)((x2 - x1) * 0.75), y1 + (float)((y2 - y1) * 0.75)));
        }
    }

    /// <summary>
    /// Maps the "success" and "error-codes" fields of a JSON verification reply.
    /// </summary>
    public class RecaptchaResponse
    {
        [JsonPropertyAttribute("success")]
        public bool IsSuccess { get; set; }

        [JsonPropertyAttribute("error-codes")]
        public List<string> ErrorMessage { get; set; }
    }
}
