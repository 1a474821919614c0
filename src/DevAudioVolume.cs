/*
 * Pairs an integer id with a text volume value, for binding to lists.
 */
namespace WinFormConfigSoft
{
    public class DevAudioVolume
    {

        public int Id { get => id; set => id = value; }
        public string Value { get => value; set => this.value = value; }

        public DevAudioVolume(int id, string value)
        {
            this.id = id;
            this.value = value;
        }

        private int id;
        private string value;

    }
}
