/*
 * Profile models for a logged-in user. UserDetailInfo carries identity, school and region fields,
 * plus StudentInfo for pupils or a list of TeachInfo for teachers. TeachInfo can format its grade
 * as display text through CaseGrade.
 */
using System.Collections.Generic;

namespace DigiBook.Entity
{
    public class UserDetailInfo
    {
        public string Uuid { get; set; }
        public string Account { get; set; }
        public string Name { get; set; }
        public string HeadPortrait { get; set; }


        public string SchoolID { get; set; }
        public string SchoolName { get; set; }
        public string[] Subjects { get; set; }

        public bool Gender { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }

        private int userType = 1;//老师,1 学生 0

        public int UserType
        {
            get { return userType; }
            set { userType = value; }
        }
        public StudentInfo StudentInfo { get; set; }

        /// <summary>
        /// Starts as an empty list, so it is non-null until someone assigns null.
        /// </summary>
        public List<TeachInfo> TeachInfos { get; set; } = new List<TeachInfo>();

        public string ProvinceName { get; set; }
        public string CityName { get; set; }
        public string CountryName { get; set; }

        public int UseState { get; set; }


    }

    public class TeachInfo
    {
        public string SchoolId { get; set; }
        public string ClassBy { get; set; }
        public string Subject { get; set; }
        public string SubjectId { get; set; }

        /// <summary>
        /// Indices 0–9 hold single numerals; indices 10–12 hold full senior-grade labels.
        /// </summary>
        private static readonly string[] CaseList = new string[] { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九", "高一", "高二", "高三" };
        public int GradeBy { get; set; }


        /// <summary>
        /// Clamps and formats a grade. For 3 it returns CaseList[3] + "年级". For 10–12 it returns
        /// the label alone with no suffix. Below zero it uses CaseList[1] with the suffix, and
        /// above 12 it uses CaseList[12] with the suffix, so 20 yields the last label plus "年级".
        /// </summary>
        public static string CaseGrade(int gradeBy)
        {
            var result = "";
            if (gradeBy < 0)
            {
                result = CaseList[1];
            }
            else if (gradeBy > CaseList.Length - 1)
            {
                result = CaseList[CaseList.Length - 1];
            }
            else
            {
                if (gradeBy > 9)
                {
                    return CaseList[gradeBy];
                }
                result = CaseList[gradeBy];
            }
            return result + "年级";


        }

        /// <summary>
        /// Joins grade text and class, then a full-width space, then the subject. A null ClassBy or
        /// Subject is concatenated as empty.
        /// </summary>
        public override string ToString()
        {
            return CaseGrade(GradeBy) + ClassBy + "　" + Subject;
        }
    }

    public class StudentInfo
    {
        public string ClazzId { get; set; }
        public string ClazzBy { get; set; }
        public string HeadTeacherId { get; set; }
        public string SchoolId { get; set; }
        public int StageBy { get; set; }
        public int GradeBy { get; set; }
    }
}
