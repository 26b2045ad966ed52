namespace Nasty{
    /// <summary>
    /// All members store if the bonus category is achieved.
    /// </summary>
    public class LevelBonuses
    {
        private bool noLivesLost;
        private bool speed;
        private bool accuracy;
        private bool itemCollector;
        private bool rampage;

        public bool NoLivesLost
        {
            get { return noLivesLost; }
            set { noLivesLost = value; }
        }
        public bool Speed
        {
            get { return speed; }
            set { speed = value; }
        }
        public bool Accuracy
        {
            get { return accuracy; }
            set { accuracy = value; }
        }
        public bool ItemCollector
        {
            get { return itemCollector; }
            set { itemCollector = value; }
        }
        public bool Rampage
        {
            get { return rampage; }
            set { rampage = value; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public LevelBonuses()
        {
            // Shares the reset so new objects start like ones reset between levels.
            ResetBonuses();
        }

        /// <summary>
        /// Resets all booleans so bonuses can be recorded again next level
        /// </summary>
        public void ResetBonuses()
        {
            // Unlike the others, this starts achieved and counts unless set false during the
            // level, so a fresh object already scores 500.
            NoLivesLost = true;
            Speed = false;
            Accuracy = false;
            ItemCollector = false;
            Rampage = false;
        }

        /// <summary>
        /// Returns how many points the player has earned from bonuses
        /// </summary>
        /// <returns>Points from the level</returns>
        public int GetPoints()
        {
            // Each achieved category adds a flat 500, giving 0 to 2500; NoLivesLost plus Accuracy
            // gives 1000.
            int points = 0;
            if (NoLivesLost) { points += 500; }
            if (Speed) { points += 500; }
            if (Accuracy) { points += 500; }
            if (ItemCollector) { points += 500; }
            if (Rampage) { points += 500; }
            return points;
        }
    }
}
