/*
 * Loads the progression model on first request and builds a single XPLevelManager over it, reusing
 * both afterwards.
 */
using UnityEngine;

namespace Dratania
{
    public class ProgressionController : MonoBehaviour
    {
        private ProgressionModel _model;
        private XPLevelManager _xpLevelManager;

        public ProgressionModel GetModel()
        {
            if (_model == null)
            {
                GameSystem.ModelsController.Load(ModelType.Progression, ref _model);
            }
            return _model;
        }

        public bool GetVisitorsEnabled()
        {
            return GetModel().VisitorsEnabled;
        }

        public XPLevelManager GetXpLevelManager()
        {
            // Created once and bound to the model loaded by GetModel.
            return _xpLevelManager ?? (_xpLevelManager = new XPLevelManager(GetModel()));
        }
    }
}
