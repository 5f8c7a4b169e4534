/*
 * Identifiers for the reader's dialogs, from topic editing to question details.
 */
namespace BookReader.WPF.Dialog
{
    public enum Dialog
    {
        EditTopic = 0,
        InsertAnnotation = 1,
        InsertAnnotationEdit = 2,
        ShareResources = 3,
        AddQuestion = 4,
        Loading = 5,
        QuestionDetail = 6,
    }
}
