using System.Windows;

namespace MelriVo
{
    /// <summary>
    /// App
    /// </summary>
    public partial class App : Application
    {
    }
}
