/*
 * One network adapter's IP and MAC address, both kept as text.
 */
namespace PhotoTools
{
    public class AdaptInfo
    {
        public string ip = "";
        public string mac = "";
    }
}
