using GalaSoft.MvvmLight;

namespace Student
{
    /// <summary>
    /// View model of the new-student channel (ucNewStudentIDcard), registered in ViewModelLocator.
    /// </summary>
    public class NewStudentIDcardModel : ViewModelBase
    {
    }
}
