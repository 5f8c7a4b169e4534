/*
 * Maps a file name to one of the annotation type strings declared below. A static table is keyed
 * by extension, and GetAnnotTypeByFile normalizes the file's extension to that key form before
 * looking it up.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace BookCore.Entity
{
    public class AnnoType
    {
        /// <summary>
        /// Keys must be lowercase with no leading dot, because that is the only form the lookup
        /// produces. Note that "zip" maps to Pics, and that several declared types, such as Excel,
        /// have no extension here.
        /// </summary>
        private static readonly Dictionary<string, string> extAnnotTypeDic=new Dictionary<string, string>
        {
            {"png",AnnoType.Image},
            {"jpg",AnnoType.Image},
            {"jpeg",AnnoType.Image},
            {"gif",AnnoType.Image},
            {"mp4",AnnoType.Video},
            {"mp3",AnnoType.Audio},
            {"doc",AnnoType.Word},
            {"docx",AnnoType.Word},
            {"ppt",AnnoType.Ppt},
            {"pptx",AnnoType.Ppt},
            {"pdf",AnnoType.Pdf},
            {"txt",AnnoType.Txt},
            {"zip",AnnoType.Pics}
        };
        public const String Image = "Image";
        public const String Excel = "Excel";
        public const String Audio = "Audio";
        public const String Video = "Video";
        public const String Pics = "Pics";
        public const String HotArea = "HotArea";
        public const String H5 = "H5";
        public const String H5_Game = "H5_Game";
        public const String H5_Example = "H5_Example";
        public const String H5_Answer = "H5_Answer";
        public const String Flash = "Flash";
        public const String Word = "Word";
        public const String Ppt = "Ppt";
        public const String Pdf = "Pdf";
        public const String Mark = "Mark";
        public const String Txt = "Txt";
        public const string HomeWork = "HomeWork";
        public const string Problem = "Problem";
        public const string Mediatool = "Mediatool";
        public const string MindMap = "MindMap";
        public const string Folder = "Folder";
        public const string Other = "Other";

        public static string GetAnnotTypeByFile(string fileName)
        {
            // For example, "Cover.JPG" gives ".JPG", then "jpg", which maps to Image. A name with
            // no extension gives "". Path.GetExtension returns null for a null name, so the Trim
            // call then throws.
            string ext = Path.GetExtension(fileName).Trim().ToLower().TrimStart('.');
            if (extAnnotTypeDic.ContainsKey(ext))
            {
                return extAnnotTypeDic[ext];
            }
            else
            {
                // Any extension not in the table, including an empty one, falls back to Txt. For
                // example, "sheet.xlsx" gives Txt.
                return AnnoType.Txt;
            }
        }
    }
}
