/*
 * Converts between grade representations and maps resource types, and holds shared static values
 * for grade, subject and class. A grade number comes from the static Grade property, either
 * directly when it is all digits or by looking up its Chinese numeral in CapitalDict. CaseGrade
 * goes the other way, from a number to a name, using CaseList. Two mappings turn resource types,
 * given either as Chinese labels or as numeric resource-center codes, into annotation type names,
 * with "Other" as the fallback.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace BookReader.WPF.Utils
{
    public static class ConstantType
    {
        /// <summary>
        /// Grade must be set first, because Regex.IsMatch throws on null. A digit string is
        /// returned unchanged; otherwise the "年级" suffix is removed and the rest is looked up. So
        /// "三年级" gives "3", "高二" gives "11", and anything else gives an empty string.
        /// </summary>
        public static string GetGradeNumber()
        {
            Regex Rx = new Regex(@"^[0-9]+$");
            if (Rx.IsMatch(Grade))// grade为数字
            {
                return Grade;
            }
            else // grade为中文
            {
                string strKeyGrade = Grade.Replace("年级", "");
                if (CapitalDict.ContainsKey(strKeyGrade))// 是一年级 到 九年级 ，高一高二高三
                {
                    return CapitalDict[strKeyGrade];
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// The index into CaseList is the grade number. Values below 0 fall back to entry 1, and
        /// values above 12 fall back to the last entry. Values 10 to 12 return the senior-grade
        /// names without the "年级" suffix, and values 0 to 9 get the suffix; for example, 3 gives
        /// "三年级".
        /// </summary>
        public static string CaseGrade(int gradeBy) 
        {
            string strGrade = "";
            if (gradeBy < 0)
            {
                strGrade = CaseList[1];
            }
            else if (gradeBy > CaseList.Length - 1)
            {
                strGrade = CaseList[CaseList.Length - 1];
            }
            else
            {
                if (gradeBy > 9) 
                {
                    return CaseList[gradeBy];
                }
                else
                {
                    strGrade = CaseList[gradeBy] ;
                }
            }
            return strGrade + "年级" ;
        }

        public static string CNResTypeToAnnoType(string CNResType)
        {
            string strResType = "Other";
            // Labels are matched exactly. Unknown or null input stays "Other", and some labels
            // share one result, such as "h5" and "H5".
            switch (CNResType)
            {
                case "文档":
                    strResType = "Word";
                    break;
                case "演示文稿":
                case "演示文档":
                    strResType = "Ppt";
                    break;
                case "图片":
                    strResType = "Image";
                    break;
                case "视频":
                    strResType = "Video";
                    break;
                case "音频":
                    strResType = "Audio";
                    break;
                case "表格":
                    strResType = "Excel";
                    break;
                case "PDF":
                    strResType = "Pdf";
                    break;
                case "h5":
                    strResType = "H5";
                    break;
                case "H5":
                    strResType = "H5";
                    break;
                case "互动工具":
                    strResType = "Mediatool";
                    break;
                case "互动":
                    strResType = "Mediatool";
                    break;
                case "画廊":
                    strResType = "Pics";
                    break;
                case "其他":
                    strResType = "Other";
                    break;
                default:
                    break;
            }
            return strResType;
        }

        /// <summary>
        /// 由资源中心定义的 ResCtrType 转换为批注资源类型
        /// </summary>
        /// <param name="ResCtrType"></param>
        /// <returns></returns>
        public static string ResCenterTypeToAnnoType(int ResCtrType)
        {
            string strResType = "Other";
            // Code 20 and any code without a case yield "Other".
            switch (ResCtrType)
            {
                case 4:         //思维导图
                    strResType = "MindMap";
                    break;
                case 8:         //音频
                    strResType = "Audio";
                    break;
                case 9:         //视频
                    strResType = "Video";
                    break;
                case 10:        //演示文档
                    strResType = "Ppt";
                    break;
                case 11:        //表格
                    strResType = "Excel";
                    break;
                case 12:        //文档
                    strResType = "Word";
                    break;
                case 13:        //pdf
                    strResType = "Pdf";
                    break;
                case 20:        //3D
                    strResType = "Other";
                    break;
                case 7:         //图片
                    strResType = "Image";
                    break;
                case 16:        //画廊
                    strResType = "Pics";
                    break;
                case 25:        //互动工具
                    strResType = "Mediatool";                                   
                    break;
                case 15:        //H5
                    strResType = "H5";
                    break;

                default:
                    break;
            }
            return strResType;
        }

        // 年級
        public static string Grade { get; set; }
        // 科目
        public static string Subject { get; set; }
        // 班級
        public static string ClassId { get; set; }

        /// <summary>
        /// Indexed by grade number from 0 to 12; entries 10 to 12 are full senior-grade names
        /// rather than bare numerals.
        /// </summary>
        private static readonly string[] CaseList = {
                                             "零", "一", "二",
                                             "三", "四", "五",
                                             "六", "七", "八",
                                             "九", "高一", "高二",
                                             "高三"
                                         };

        /// <summary>
        /// Keys are the numeral or senior-grade name without the "年级" suffix; values are the grade
        /// number as a string.
        /// </summary>
        private static readonly Dictionary<string, string> CapitalDict = new Dictionary<string, string>{
                                                                                 { "一","1"},{"二","2"},{"三","3"},
                                                                                 { "四","4"},{"五","5"},{"六","6"},
                                                                                 { "七","7"},{"八","8"},{"九","9"},
                                                                                { "高一","10"},{"高二","11"},{"高三","12"}
                                                                             };  //年级字典表 指定 1-12年级

    }
}
