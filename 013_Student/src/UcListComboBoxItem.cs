namespace Student
{
    /// <summary>
    /// One entry of the recent-accounts list of the login window (the DataContext of its ListBoxItem).
    /// </summary>
    public class UcListComboBoxItem
    {
        public string DisplayName { get; set; }
    }
}
