/*
 * Pairs an integer id with a channel name for one execution condition.
 */
namespace WinFormConfigSoft
{
    public class ExecCondition
    {
        public int Id { get => id; set => id = value; }
        public string ChannelName { get => channelName; set => channelName = value; }

        public ExecCondition(int id, string channelName)
        {
            this.id = id;
            this.channelName = channelName;
        }
        private int id;
        private string channelName;
    }
}
