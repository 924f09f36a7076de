/*
 * Presses ChangePassForm's confirm button with bad inputs and collects the message each attempt
 * shows. It also checks that the three password boxes mask their text.
 */
using System.Windows.Forms;
using Xunit;
using 客户端;
using static Client.Tests.FormDriver;

namespace Client.Tests
{
    /// <summary>系统设置 → 修改登陆密码 (ChangePassForm): its checks, in their order, before anything is sent.</summary>
    public class SettingsTests
    {
        [Fact]
        public void ChangePassForm_RefusesShortThenUnconfirmedPasswordsInOrder()
        {
            // A user with only an id and an account name is enough for the form to run its checks.
            using (var f = new ChangePassForm { user = new User { id = 1, zh = "demo" } })
            {
                // Each call fixes the input the previous one was refused for, so each refusal
                // shows the next check. The failing inputs are, in turn: old password 12345, new
                // password x, confirmation y, then a confirmation one letter off.
                Assert.Equal(new[] { A.F.A(266) }, Refusal(f, "12345", "", ""));
                Assert.Equal(new[] { A.F.A(288) }, Refusal(f, "demo123", "x", ""));
                Assert.Equal(new[] { A.F.A(310) }, Refusal(f, "demo123", "abcdef", "y"));
                Assert.Equal(new[] { A.F.A(336) }, Refusal(f, "demo123", "abcdef", "abcdeg"));
                // The result label still holds its initial text, which shows no request went out.
                Assert.Equal(A.F.A(630), Field<Label>(f, "resultLabel").Text);   // nothing was sent
            }
        }

        [Fact]
        public void ChangePassForm_MasksAllThreePasswordBoxes()
        {
            using (var f = new ChangePassForm())
                foreach (string box in new[] { "oldPassBox", "newPassBox", "confirmPassBox" })
                    Assert.True(Field<TextBox>(f, box).UseSystemPasswordChar, box);
        }

        /// <summary>
        /// Fills the three boxes, clicks confirm, and returns the texts of the message boxes
        /// WithDialogs answered with their first button.
        /// </summary>
        static System.Collections.Generic.List<string> Refusal(ChangePassForm f, string oldPass, string newPass, string confirm)
        {
            Field<TextBox>(f, "oldPassBox").Text = oldPass;
            Field<TextBox>(f, "newPassBox").Text = newPass;
            Field<TextBox>(f, "confirmPassBox").Text = confirm;
            return WithDialogs(() => Click(f, "ConfirmButton_Click"));
        }
    }
}
