/*
 * Concrete game-limit view model that adds one combined drawing flag.
 */
namespace RenleDor.AEX
{
    public class GameLimitViewModel : GameLimitViewModelBase
    {
        public GameLimitViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) { }

        /// <summary>
        /// Reads true only when line, object and circle creation are all blocked; writing sets just
        /// those three and leaves the rect, cut and remove flags unchanged.
        /// </summary>
        public bool CanNotDrawAnything
        {
            get
            {
                return this.CanNotDrawLine && this.CanNotCreateObject && this.CanNotCreateCircleObject;
            }
            set
            {
                this.CanNotDrawLine = value;
                this.CanNotCreateObject = value;
                this.CanNotCreateCircleObject = value;
            }
        }
    }
}
