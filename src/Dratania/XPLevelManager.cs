namespace Dratania
{
    /// <summary>
    /// XP and XP levels over the progression model.
    /// </summary>
    public class XPLevelManager
    {
        private readonly ProgressionModel _model;

        public XPLevelManager(ProgressionModel model)
        {
            _model = model;
        }

        public int CurrentLevel
        {
            get { return _model.CurrentXPLevel; }
        }

        public float GetCurrentXPLevelCompletedPercent()
        {
            return (float)_model.CurrentXp / _model.GetMaxXpForCurrentLevel();
        }

        /// <summary>
        /// Each time the XP reaches the level's max, the max is taken off and the level goes up,
        /// so the rest carries over.
        /// </summary>
        public void AddXp(int xp)
        {
            _model.CurrentXp += xp;

            while (_model.CurrentXp >= _model.GetMaxXpForCurrentLevel())
            {
                _model.CurrentXp -= _model.GetMaxXpForCurrentLevel();
                _model.CurrentXPLevel++;
                GameEvents.OnLevelChangedEvent.Invoke(_model.CurrentXPLevel);
            }

            GameEvents.OnXpChangedEvent.Invoke(_model.CurrentXp);
        }
    }
}
