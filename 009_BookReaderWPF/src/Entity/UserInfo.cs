/*
 * Defines the user record, which carries a list of grade classes; each class derives a display
 * grade name from its numeric grade.
 */
using System;
using System.Collections.Generic;

namespace BookReader.WPF.Entity
{
    public class GradeClass
    {
        public string ClassId { get; set; }
        public string ClassName { get; set; }
        private int gradeId = 0;
        /// <summary>
        /// The setter clamps the id to 1..12 and looks up the matching name. For example, 0 becomes
        /// 1 (the first entry), and 15 becomes 12 (the last entry in the table).
        /// </summary>
        public int GradeId
        {
            get
            {
                return gradeId;
            }
            set
            {
                string[] GradeName = new string[] { "一年级", "二年级", "三年级", "四年级", "五年级", "六年级", "初一", "初二", "初三", "高一", "高二", "高三" };
                if (value < 1)
                {
                    gradeId = 1;
                }
                else if (value > GradeName.Length)
                {
                    gradeId = GradeName.Length;
                }
                else
                {
                    gradeId = value;
                }
                gradeName = GradeName[gradeId - 1];
            }
        }
        /// <summary>
        /// Stays empty until GradeId is assigned, because only that setter fills it.
        /// </summary>
        private string gradeName = "";
        public string GradeName
        {
            get
            {
                return gradeName;
            }
        }
        public string FullClassName
        {
            get
            {
                // With no grade set, only the bare class name is returned; otherwise the grade
                // name is followed by the class name in parentheses.
                if (string.IsNullOrEmpty(GradeName))
                {
                    return ClassName;
                }
                else
                {
                    return GradeName + "(" + ClassName + ")";
                }
            }
        }
    }

    public class UserInfo
    {
        public string Id { get; set; }
        public string UserName { get; set; }
        public string Token { get; set; }
        public string Type { get; set; }
        public List<GradeClass> GradeClasses { get; set; }
    }
}
