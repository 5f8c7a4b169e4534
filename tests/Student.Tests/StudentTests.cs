using System.IO;
using System.Linq;
using System.Net;
using Student;
using Student.Entity;
using Xunit;

namespace Student.Tests
{
    /// <summary>
    /// The student program's logic that runs without WPF: the login form's rules and the account store.
    /// (The update check and the menu rules sit in classes with WPF fields, which Mono can't load.)
    /// </summary>
    public class StudentTests
    {
        [Fact]
        public void Login_form_enables_login_only_when_valid()
        {
            var user = new LoginUser();
            // nothing typed yet: no error shown
            Assert.Equal("", user["UserName"]);
            Assert.False(user.LoginEnable);

            user.UserName = "s";
            Assert.Equal("用户名 ", user["UserName"]);
            user.UserName = "student01";
            user.PassWord = "Learn@2024";
            user.TxtCode = " ab12 ";
            Assert.Equal("ab12", user.TxtCode);
            user.VerifyCodeID = "c1";
            // consent missing is the only error: the tip shows, login stays off
            Assert.False(user.LoginEnable);
            Assert.True(user.IsShowPorotolTips);

            user.IsPorotolChecked = true;
            Assert.True(user.LoginEnable);
            Assert.False(user.IsShowPorotolTips);

            user.TxtCode = "ab1";
            Assert.False(user.LoginEnable);
            user.TxtCode = "ab12";
            user.VerifyCodeID = null;
            Assert.False(user.LoginEnable);
            // the initial (weak) password alone still lets the login through (the server asks for a change)
            user.PassWord = "123456";
            Assert.True(user.LoginEnable);
        }

        [Fact]
        public void Account_store_keeps_recent_sign_ins_encrypted_latest_first()
        {
            string file = Path.Combine(GlobalData.GetCurrentPath(), "Users", "log.log");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "");
            GlobalData.User = new StudentAccount();
            GlobalData.UserLogs = null;

            AccountUtils.Update("student01", "Learn@2024", "t1");
            Assert.True(GlobalData.User.IsNewLogin);
            AccountUtils.Update("student02", "", "t2");
            AccountUtils.Update("student02", "Pass@2", "t3");
            Assert.False(GlobalData.User.IsNewLogin);
            Assert.DoesNotContain("student0", File.ReadAllText(file) + DigiBook.Utils.Base64.DecodeBase64(File.ReadAllText(file)));

            GlobalData.UserLogs.Clear();
            AccountUtils.Load();
            Assert.Equal(new[] { "student02", "student01" }, GlobalData.UserLogs.Select(u => u.UserName));
            Assert.Equal("Pass@2", GlobalData.UserLogs[0].Password);
            Assert.Equal("t3", GlobalData.UserLogs[0].Token);

            AccountUtils.Delete(GlobalData.UserLogs[0]);
            AccountUtils.Load();
            Assert.Equal("student01", GlobalData.UserLogs.Single().UserName);
        }

        [Fact]
        public void Request_hook_sends_agent_and_token_of_the_signed_in_user()
        {
            GlobalData.User = null;
            var request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1/");
            // no user: the request is refused, the agent header is there anyway
            Assert.False(StudentContext.ReadyToRequest("REQUIRE_AUTH_HEADER", request));
            Assert.Contains("clientType", request.Headers["Analyse-Agent"]);

            GlobalData.User = new StudentAccount { Token = "tok" };
            Assert.True(StudentContext.ReadyToRequest(null, request));
            Assert.Equal("tok", request.Headers["token"]);
            request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1/");
            Assert.True(StudentContext.ReadyToRequest("IGNORE_AUTH_HEADER", request));
            Assert.Null(request.Headers["token"]);
        }
    }
}
