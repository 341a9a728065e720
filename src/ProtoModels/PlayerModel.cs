/*
 * Player flags and coin count; an all-default instance saves as zero bytes.
 */
namespace ProtoModels
{
    public class PlayerModel
    {
        public bool shownTutorial;
        public bool playerRatedApp;
        public int coinCount;
    }
}
