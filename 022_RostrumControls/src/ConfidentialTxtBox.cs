/*
 * A TextBox that masks what the user types. Each edit shows the typed character briefly, and after
 * HidingPasswordMilliseconds the whole Text is replaced by the same number of '*'. The real value
 * is rebuilt from each TextChange and kept in Password and CusText. CustomPasswordBox_TextChanged
 * drives that rebuild and reads flags that OnPaste sets just before a paste lands. A
 * CancellationTokenSource shared with HidePasswordAsync lets a newer edit cancel the pending mask
 * of an older one. List selection, the reveal toggle and the message-hub clear all write Text
 * directly, so they also pass through TextChanged.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using BookReader.WPF.Controls;

namespace Rostrum.Controls
{
    public class ConfidentialTxtBox : TextBox, INotifyPropertyChanged
    {
        /// <summary>
        /// 被選中的 item
        /// </summary>
        UcListComboBoxItem _SelectedListItem;
        /// <summary>
        /// 判斷是否按下睜眼
        /// </summary>
        public bool IsVisiClick = false;
        /// <summary>
        /// 判斷是否要顯示字 ( false =要 ; true =不要 )
        /// </summary>
        public bool _IsVisiEnable = true;
        /// <summary>
        /// 判斷是否要明碼
        /// </summary>
        public bool _IsVisi = false;
        /// <summary>
        /// 判斷是否開啟 Combox
        /// </summary>
        public bool _IsOpenList = false;

        /// <summary> 該游標位置 </summary>
        int nextCaret;
        /// <summary> 是否太長按著不放開 </summary>
        bool isAllPasswordChart = false;
        /// <summary> 是否是貼上事件 </summary>
        bool isPaste = false;
        /// <summary> 貼上後未觸發輸入動作 </summary>
        bool isPasteAndNotInput = false;
        /// <summary> 特殊情況要Skip事件 </summary>
        bool IsSkip = false;
        /// <summary>
        /// Cancelled at each masked edit and then replaced with a new source, so a pending
        /// HidePasswordAsync from an earlier keystroke stops before it masks anything.
        /// </summary>
        CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
        /// <summary> 貼上的文字 </summary>
        string pasteText = "";

        public ConfidentialTxtBox()
        {
            TextChanged += CustomPasswordBox_TextChanged;
            GotFocus += ConfidentialTxtBox_GotFocus;
            // The Pasting event fires before the pasted text reaches Text, so the flags set in
            // OnPaste are ready when the resulting TextChanged runs.
            DataObject.AddPastingHandler(this, OnPaste);
            // Any sender of the "EmptyConfidentialTxtBox" message clears this box through
            // CleanAcc.
            Rostrum.MessageHub.MessageHub.Register("EmptyConfidentialTxtBox", CleanAcc);
            //只接受一般輸入法
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(this, false);
        }

        /// <summary>
        /// Message-hub callback. Dispatcher.Invoke runs the clearing on the control's UI thread.
        /// The empty Text then goes through TextChanged as a deletion from Password. It always
        /// reports true.
        /// </summary>
        bool CleanAcc(object[] args)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                Text = "";
            }));
            return true;
        }

        #region [dependency property]

        /// <summary>  The dependency property's name. </summary>
        public static readonly DependencyProperty CusTextProperty
            = DependencyProperty.Register(
                  "CusText", typeof(string), typeof(ConfidentialTxtBox),
                  new PropertyMetadata(string.Empty));

        public string CusText
        {
            get => (string)GetValue(CusTextProperty);
            set
            {
                SetValue(CusTextProperty, value);
                // Only a write through this wrapper raises PropertyChanged; a binding that writes
                // the dependency property directly bypasses the setter and raises none.
                OnPropertyChanged("CusText");
            }
        }

        /// <summary>  The dependency property's name. </summary>
        public static readonly DependencyProperty PasswordProperty
            = DependencyProperty.Register(
                  "Password", typeof(string), typeof(ConfidentialTxtBox),
                  new PropertyMetadata(string.Empty));
        /// <summary>
        /// Holds the real unmasked value rebuilt by CustomPasswordBox_TextChanged, while Text
        /// usually shows '*' in place of its characters.
        /// </summary>
        public string Password
        {
            get => (string)GetValue(PasswordProperty);
            set
            {
                SetValue(PasswordProperty, value);
            }
        }

        /// <summary>  The dependency property's name. </summary>
        public static readonly DependencyProperty HidingPasswordMillisecondsProperty
            = DependencyProperty.Register(
                  "HidingPasswordMilliseconds", typeof(double), typeof(ConfidentialTxtBox),
                  new PropertyMetadata(2000d));

        /// <summary>
        /// Delay before visible characters are masked. With the default 2000, a typed character
        /// stays readable for two seconds unless another edit restarts the wait.
        /// </summary>
        public double HidingPasswordMilliseconds
        {
            get => (double)GetValue(HidingPasswordMillisecondsProperty);
            set => SetValue(HidingPasswordMillisecondsProperty, value);
        }
        #endregion

        #region [property]

        public UcListComboBoxItem SelectedListItem
        {
            get { return _SelectedListItem; }
            // Text is assigned first, which runs TextChanged and its masking timer. The later
            // CusText and Password assignments override what that handler computed, so CusText
            // ends as the item's Name and Password as its DisplayName. A null value only closes
            // the list and clears the selection.
            set
            {
                if (value != null)
                {
                    Text = value.DisplayName;
                    CusText = value.Name;
                    Password = value.DisplayName;
                }
                IsOpenList = false;
                _SelectedListItem = value;
            }
        }

        public bool IsVisiEnable
        {
            get { return _IsVisiEnable; }
            set
            {
                _IsVisiEnable = value;
                OnPropertyChanged("IsVisiEnable");
            }
        }

        /// <summary>
        /// Reveal toggle. Turning it on sets IsVisiClick before writing the real value into Text,
        /// so the TextChanged this raises takes the IsVisiClick branch and neither rebuilds
        /// Password nor starts masking. Turning it off writes one '*' per character of the current
        /// Text.
        /// </summary>
        public bool IsVisie
        {
            get { return _IsVisi; }
            set
            {
                _IsVisi = value;
                if (value)
                {
                    IsVisiClick = true;
                    if (SelectedListItem != null)
                    {
                        Text = SelectedListItem.DisplayName;
                    }
                    else
                    {
                        Text = CusText;
                    }
                }
                else
                {
                    Text = new string('*', Text.Length);
                    IsVisiClick = false;
                }
            }
        }


        /// <summary>
        /// Also raises IsOpen, because IsOpen is computed from this flag and has no setter of its
        /// own.
        /// </summary>
        public bool IsOpenList
        {
            get { return _IsOpenList; }
            set
            {
                _IsOpenList = value;
                OnPropertyChanged("IsOpenList");
                OnPropertyChanged("IsOpen");
            }
        }

        /// <summary>
        /// Uses Hidden rather than Collapsed, so a bound element keeps its layout space while the
        /// list is closed.
        /// </summary>
        public Visibility IsOpen
        {
            get
            {
                if (IsOpenList)
                    return Visibility.Visible;
                else
                    return Visibility.Hidden;
            }
        }

        #endregion

        #region [Command]
        /// <summary>
        /// 選擇 item 的 Event
        /// </summary>
        public System.Windows.Input.ICommand SelectedCmd
        {
            get
            {
                // A new command object is built on each read. A parameter that is not a
                // UcListComboBoxItem becomes null, which clears the selection and closes the list
                // without changing the text.
                return new RelayParameterizedCommand(par =>
                {
                    SelectedListItem = par as UcListComboBoxItem;
                });
            }
        }

        #endregion


        #region [Event Function]

        /// <summary>
        /// Focusing the box after a list pick discards that pick: it empties Text and CusText,
        /// clears the selection and raises MyTxtBox.ClearPasswordEventRoutedEvent from this
        /// control. The list is closed on every focus, pick or not.
        /// </summary>
        private void ConfidentialTxtBox_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            if (SelectedListItem != null)
            {
                Text = "";
                CusText = "";
                SelectedListItem = null;
                RoutedEventArgs args = new RoutedEventArgs(MyTxtBox.ClearPasswordEventRoutedEvent);
                RaiseEvent(args);
            }
            IsOpenList = false;
        }

        /// <summary>
        /// 指定的毫秒后自动更改为*
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        private async Task HidePasswordAsync(CancellationToken cancellationToken)
        {
            try
            {
                // Task.Delay throws when a newer edit cancels the token. The empty catch absorbs
                // that and leaves Text as it is.
                await Task.Delay(TimeSpan.FromMilliseconds(HidingPasswordMilliseconds), cancellationToken);
                cancellationToken.ThrowIfCancellationRequested();

                // The handler is detached while masking, so replacing the text with stars is not
                // read as an edit that would rebuild Password or restart the timer.
                TextChanged -= CustomPasswordBox_TextChanged;
                Text = new string('*', Text.Length);
                TextChanged += CustomPasswordBox_TextChanged;
                // Assigning Text moves the caret, so it is put back where the last edit recorded
                // it.
                CaretIndex = nextCaret;
                IsVisiEnable = true;
            }
            catch
            {
            }
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            // isAllPasswordChart starts true and is cleared by the first pasted character that is
            // not '*'. It stays true only for a paste made solely of stars, or when no Unicode
            // text is present. pasteText keeps the clipboard text for the multi-character branch
            // of TextChanged.
            isAllPasswordChart = isPaste = true;
            if (!e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
                return;
            var text = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
            pasteText = text;
            //全部貼上都是* 就全刪掉
            char[] SplitChar = text.ToArray();
            for (int i = 0; i < text.Length; i++)
            {
                if (SplitChar[i] != '*')
                {
                    isAllPasswordChart = false;
                    break;
                }
            }
            // isPasteAndNotInput is set when the current Text mixes stars with visible characters,
            // meaning a typed character is still unmasked. For example, "**c" sets it, while "abc"
            // and "***" leave it false.
            SplitChar = Text.ToArray();//再次利用 FOR 迴圈，直接判別 text 字串指定字元是否為 *，不為進入 if 迴圈。
            for (int i = 0; i < Text.Length; i++)
            {
                if (SplitChar[i] != '*')
                {
                    if (!Text.Contains("*"))
                    {
                        break;
                    }
                    else
                    {
                        isPasteAndNotInput = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds Password from the first TextChange of each edit and then restarts the masking
        /// timer. Characters already hidden are taken from Password by position, and only the newly
        /// visible ones come from Text. The handler awaits only at its end, so Password and CusText
        /// are updated before it first yields.
        /// </summary>
        private async void CustomPasswordBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool isAdd = false;
            if (CaretIndex == 0)//如果在恢複*的狀態關鍵CaretIndex會變成0,這可能跟恢複*的Task有關,所以要判斷避免
            {
                CaretIndex = nextCaret;
            }
            var change = e.Changes.FirstOrDefault();
            if (isAllPasswordChart)//全删除成功
            {
                isAllPasswordChart = false;
                bool isDeleteAll = true;
                char[] SplitChar = Text.ToArray();
                for (int i = 0; i < Text.Length; i++)
                {
                    if (SplitChar[i] != '*')
                    {
                        isDeleteAll = false;
                        break;
                    }
                }
                // After a star-only paste, an all-star Text means the value is wiped: Password,
                // Text and CusText are cleared together.
                if (isDeleteAll)
                {
                    Password = Text = "";
                    CusText = "";
                }
            }
            if (IsVisiClick) //按下小眼睛 
            {
                IsVisiClick = false;
                e.Handled = true;
                // Only an empty Password is filled from Text, so revealing does not overwrite a
                // value rebuilt earlier.
                if (Password == "")
                {
                    Password = Text;
                    this.CusText = Text;
                }
                isPaste = false;
            }
            else if (!IsVisie) //沒有按下小眼睛
            {
                if (change != null)
                {
                    // Stops the previous edit's masking task before this edit is applied.
                    cancellationTokenSource.Cancel();
                    if (!IsSkip)//如果是SKIP恢複沒開始,位置要佈這樣添加
                    {
                        // nextCaret is kept while IsSkip is set, because the paste branch recorded
                        // it before trimming Text.
                        nextCaret = 0;
                    }

                    if (change.AddedLength > 0)//增加
                    {
                        try
                        {
                            if (change.AddedLength == 1)
                            {
                                string addText = Text.Substring(change.Offset, change.AddedLength);
                                // When Text and Password lengths differ, a character was inserted.
                                // Equal lengths with one added character fall to the replacement
                                // branch below.
                                if (Text.Length != Password.Length)
                                {
                                    if (change.Offset == 0)
                                    {
                                        if (Text.Contains("*"))
                                        {
                                            // Leading and trailing star counts locate the hidden
                                            // characters, which are copied from the start and end
                                            // of Password, and the new character is inserted
                                            // between them. Example: Password "abc" shown as
                                            // "***", typing x at offset 0 gives "x***". That is 0
                                            // leading and 3 trailing stars, so the rebuild is "" +
                                            // "abc", giving "xabc" with nextCaret 1.
                                            string addPassword = @"";
                                            char[] SplitChar = Text.ToArray();
                                            int ChartCount = 0;
                                            int ChartCount2 = 0;
                                            for (int i = 0; i < Text.Length; i++)
                                            {
                                                if (SplitChar[i] != '*') { break; }
                                                else { ChartCount++; }
                                            }
                                            // The backward scan stops before index 0, so the first
                                            // character is never counted as trailing.
                                            for (int i = Text.Length - 1; i > 0; i--)
                                            {
                                                if (SplitChar[i] != '*') { break; }
                                                else { ChartCount2++; }
                                            }
                                            for (int i = 0; i < ChartCount; i++)
                                            {
                                                addPassword = addPassword + Password.ToArray()[i];
                                            }
                                            addPassword = addPassword + Password.Substring(Password.Length - ChartCount2, ChartCount2);
                                            Password = addPassword.Insert(change.Offset, addText);
                                            nextCaret = change.Offset + change.AddedLength;
                                            isAdd = true;
                                        }
                                        else
                                        {
                                            // With no stars at offset 0 everything is visible, so
                                            // Text is the value itself.
                                            Password = Text;
                                        }
                                    }
                                    else
                                    {
                                        // When Text is exactly one character longer, the hidden
                                        // characters are unchanged and the new character goes
                                        // straight into Password at its offset.
                                        if (Text.Length - 1 == Password.Length)
                                        {
                                            Password = Password.Insert(change.Offset, addText);
                                        }
                                        else
                                        {
                                            // Same prefix-and-suffix rebuild. Example: Password
                                            // "abc" shown as "***", typing x at offset 1 gives
                                            // "*x**". One leading and two trailing stars give "a"
                                            // + "bc", and inserting at 1 yields "axbc" with
                                            // nextCaret 2.
                                            string addPassword = @"";
                                            char[] SplitChar = Text.ToArray();
                                            int ChartCount = 0;
                                            int ChartCount2 = 0;
                                            for (int i = 0; i < Text.Length; i++)
                                            {
                                                if (SplitChar[i] != '*') { break; }
                                                else { ChartCount++; }
                                            }
                                            for (int i = Text.Length - 1; i > 0; i--)
                                            {
                                                if (SplitChar[i] != '*') { break; }
                                                else { ChartCount2++; }
                                            }
                                            for (int i = 0; i < ChartCount; i++)
                                            {
                                                addPassword = addPassword + Password.ToArray()[i];
                                            }
                                            addPassword = addPassword + Password.Substring(Password.Length - ChartCount2, ChartCount2);
                                            Password = addPassword.Insert(change.Offset, addText);
                                            nextCaret = change.Offset + change.AddedLength;
                                            isAdd = true;
                                        }
                                    }
                                    // Without a rebuild, the caret goes to the end of Text.
                                    if (!isAdd)
                                    {
                                        nextCaret = Text.Length;
                                    }
                                }
                                else//插入不增加長度
                                {
                                    //Text != Password說明開始檢視*字元,需要用*取代;Password = Text;
                                    if (Text != CusText)
                                    {
                                        // One character added without a length change means a
                                        // character was replaced. At the first visible character,
                                        // either the prefix-and-suffix rebuild runs or, when no
                                        // star is left, Text is taken as the value.
                                        char[] SplitChar = Text.ToArray();
                                        //再次利用 FOR 迴圈，直接判別 text 字串指定字元是否為 *，不為進入 if 迴圈。
                                        for (int i = 0; i < Text.Length; i++)
                                        {
                                            if (SplitChar[i] != '*')
                                            {
                                                if (Text.Contains("*"))
                                                {
                                                    string addPassword = @"";
                                                    char[] SplitChar2 = Text.ToArray();
                                                    int ChartCount = 0;
                                                    int ChartCount2 = 0;
                                                    for (int i2 = 0; i2 < Text.Length; i2++)
                                                    {
                                                        if (SplitChar[i2] != '*') { break; }
                                                        else { ChartCount++; }
                                                    }
                                                    for (int i2 = Text.Length - 1; i2 > 0; i2--)
                                                    {
                                                        if (SplitChar[i2] != '*') { break; }
                                                        else { ChartCount2++; }
                                                    }
                                                    for (int i2 = 0; i2 < ChartCount; i2++)
                                                    {
                                                        addPassword = addPassword + Password.ToArray()[i2];
                                                    }
                                                    addPassword = addPassword + Password.Substring(Password.Length - ChartCount2, ChartCount2);
                                                    Password = addPassword.Insert(change.Offset, addText);
                                                    nextCaret = change.Offset + change.AddedLength;
                                                    isAdd = true;
                                                    break;
                                                }
                                                else
                                                {
                                                    Password = Text;
                                                    break;
                                                }
                                            }
                                        }
                                        nextCaret = Text.Length;
                                    }
                                    else
                                    {
                                        // When Text equals CusText, the displayed text already is
                                        // the real value. The paste flags are cleared and the
                                        // handler returns before CusText is reassigned or a
                                        // masking timer starts.
                                        isPaste = false;
                                        isPasteAndNotInput = false;
                                        return;
                                    }
                                }
                            }
                            else//複製貼上會走這裏正常歷程應該要有貼上變數紀錄才對
                            {
                                // Several characters arrived at once, as from a paste. The scan
                                // stops at the first visible character; if every character is a
                                // star, Password is left unchanged.
                                char[] SplitChar = Text.ToArray();
                                for (int i = 0; i < Text.Length; i++)
                                {
                                    if (SplitChar[i] != '*')
                                    {
                                        if (isPaste == true)
                                        {
                                            if (Text.Contains("*"))
                                            {
                                                if (!isPasteAndNotInput)
                                                {
                                                    // The rebuild inserts pasteText rather than the
                                                    // changed text. Example: Password "abc" shown as
                                                    // "***", pasting "xy" at the end gives "***xy".
                                                    // Three leading stars keep "abc", and inserting at
                                                    // offset 3 yields "abcxy".
                                                    string addPassword = @"";
                                                    char[] SplitChar2 = Text.ToArray();
                                                    int ChartCount = 0;
                                                    int ChartCount2 = 0;
                                                    for (int i2 = 0; i2 < Text.Length; i2++)
                                                    {
                                                        if (SplitChar[i2] != '*') { break; }
                                                        else { ChartCount++; }
                                                    }
                                                    for (int i2 = Text.Length - 1; i2 > 0; i2--)
                                                    {
                                                        if (SplitChar[i2] != '*') { break; }
                                                        else { ChartCount2++; }
                                                    }
                                                    for (int i2 = 0; i2 < ChartCount; i2++)
                                                    {
                                                        addPassword = addPassword + Password.ToArray()[i2];
                                                    }
                                                    addPassword = addPassword + Password.Substring(Password.Length - ChartCount2, ChartCount2);
                                                    Password = addPassword.Insert(change.Offset, pasteText);
                                                    isAdd = true;
                                                    nextCaret = change.Offset + change.AddedLength;
                                                    break;
                                                }
                                                //透過 IsSkip 旗標來處理貼上後未輸入則內容會被貼兩次的問題
                                                if (!IsSkip)
                                                {
                                                    IsSkip = true;
                                                    string newText = Text.Substring(0, Text.Length - pasteText.Length);
                                                    CaretIndex = nextCaret = Text.Length - pasteText.Length;
                                                    Text = newText;
                                                    break;
                                                }
                                                else
                                                {
                                                    nextCaret = Text.Length;
                                                    IsSkip = false;
                                                    break;
                                                }
                                            }
                                            // With no star in Text during a paste, the result is
                                            // fully visible and taken as the value.
                                            Password = Text;
                                            break;
                                        }

                                        // Outside a paste, a multi-character change containing a
                                        // visible character takes Text as the value.
                                        Password = Text;
                                        break;
                                    }
                                }

                                if(!isAdd)
                                {
                                    nextCaret = Text.Length;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (change.RemovedLength > 0)//刪除
                    {
                        try
                        {
                            // Removes the same range from Password, since stars stand one for one
                            // in place of characters. A removal out of Password's range throws and
                            // is ignored, leaving Password unchanged.
                            Password = Password.Remove(change.Offset, change.RemovedLength);
                            nextCaret = change.Offset;
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // CusText mirrors Password after every masked edit.
                    CusText = Password;
                    //這是*恢複的TASK,所以不管點了幾次自宣言變數都要用新的覆值
                    cancellationTokenSource = new CancellationTokenSource();
                    var token = cancellationTokenSource.Token;
                    
                    // Marks the text as partly visible until HidePasswordAsync sets this back to
                    // true after the delay.
                    IsVisiEnable = false;
                    // The paste flags apply only to the edit that follows a paste, so they are
                    // cleared here.
                    isPaste = false;
                    isPasteAndNotInput = false;

                    // While this awaits, further edits can run; any of them cancels this token and
                    // ends the wait.
                    await HidePasswordAsync(token);
                }
            }
            else//開啟顯示時不走遮蔽邏輯
            {
                // While revealed, Text holds the real value, so it is copied to Password and
                // CusText without masking.
                Password = Text;
                CusText = Text;
            }
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling member's name when none is passed; the setters
        /// here pass names explicitly.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
