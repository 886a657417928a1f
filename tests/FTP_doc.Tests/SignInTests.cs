using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FTP_doc.Tests
{
    public class SignInTests
    {
        [Fact]
        public void SampleOperatorOpensMainWindowWithHisOffices()
        {
            Ui.Run(() =>
            {
                var main = Ui.SignIn();
                Assert.Equal("1, 2, 3, 4", Connection.RuleOfficeId);
                Assert.Equal("Иванова Анна Петровна", Connection.OperatorName);
                Assert.False(Application.OpenForms.OfType<FormAutoris>().Single().Visible);
                Assert.DoesNotContain("100011", Ui.Column(main, "id_gosuslug"));
                Assert.Contains("100001", Ui.Column(main, "id_gosuslug"));
            });
        }
    }
}
