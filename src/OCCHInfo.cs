/*
 * Pairs an integer id with a channel name.
 */
namespace WinFormConfigSoft
{
    public class OCCHInfo
    {
        public int Id { get => id; set => id = value; }
        public string ChannelName { get => channelName; set => channelName = value; }

        public OCCHInfo(int id, string channelName)
        {
            this.id = id;
            this.channelName = channelName;
        }
        private int id;
        private string channelName;




    }
}
