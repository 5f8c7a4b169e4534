/*
 * Button that sends a message keyed by its Name before normal click handling runs.
 */
using System.Windows;
using System.Windows.Controls;
namespace DigiBook.Controls
{
    public class loginburyingButton : Button
    {
        protected override void OnClick()
        {
            new BuryPointHelper().sendmBuryingMessage(Name, new MessageEntity { Sender = this });
            base.OnClick();

        }
    }
}
