// Stands in for the Chartboost SDK's CBLocation: a named place in the app where an ad may show.
namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");
        public static readonly CBLocation Default = new CBLocation("Default");

        private readonly string m_Name;

        private CBLocation(string name)
        {
            m_Name = name;
        }

        public override string ToString()
        {
            return m_Name;
        }
    }
}
