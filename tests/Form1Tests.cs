using System.Windows.Forms;
using Xunit;

namespace 资源采集.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void 启动后窗口打开并默认选择doc()
        {
            using (var form = new Form1())
            {
                form.Show();
                Assert.True(form.Visible);
                Assert.NotNull(form.Icon);
                Assert.Equal(".doc", ((ComboBox)form.Controls["file_choose"]).SelectedItem);
            }
        }
    }
}
