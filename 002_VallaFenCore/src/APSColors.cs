/*
 * Provides a shared palette of System.Drawing colors, each parsed once from an HTML hex string
 * when the class is first used. The fields are public static and not readonly, so assigning one
 * changes that color for every later reader.
 */
using System.Drawing;

namespace VallaFen.Core 
{
  public class APSColors
  {
    public static Color MiddleBlue = ColorTranslator.FromHtml("#D7E4F2");
    public static Color LightBlue = ColorTranslator.FromHtml("#F4F7FC");
    public static Color LightOrange = ColorTranslator.FromHtml("#FFE8A6");
    public static Color MiddleOrange = ColorTranslator.FromHtml("#F2C037");
    public static Color LinkActive = ColorTranslator.FromHtml("#5177A9");
    public static Color Link = ColorTranslator.FromHtml("#354F70");
    public static Color Information = ColorTranslator.FromHtml("#CAE4FF");
    public static Color Warning = ColorTranslator.FromHtml("#FFFFD2");
    public static Color Alert = ColorTranslator.FromHtml("#FFDADA");
    public static Color MiddleRed = ColorTranslator.FromHtml("#FFADAD");
    public static Color MiddleGreen = ColorTranslator.FromHtml("#BBEAC0");
    public static Color GreyBackground = ColorTranslator.FromHtml("#CECECE");
  }
}
