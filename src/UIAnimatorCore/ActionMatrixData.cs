using UnityEngine;

namespace UIAnimatorCore
{
    /// <summary>
    /// Per-action settings that Unity serializes: whether the action runs, its animation type and
    /// its start delay.
    /// </summary>
    [System.Serializable]
    public class ActionMatrixData
    {
        /// <summary>
        /// Defines if this action is enabled. Set this one to false if you are handling triggering
        /// animations from code or just need to store some information related to an animation.
        /// </summary>
        [SerializeField]
        private bool m_enabled = true;

        public bool IsEnabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        /// <summary>
        /// The animation type
        /// </summary>
        [SerializeField]
        private AnimSetupType m_animType;

        public AnimSetupType AnimType
        {
            get { return m_animType; }
            set { m_animType = value; }
        }

        /// <summary>
        /// The time by which the animation will be delayed from being triggered
        /// </summary>
        [SerializeField]
        private float m_delay;

        public float Delay
        {
            get { return m_delay; }
            set { m_delay = value; }
        }

        /// <summary>
        /// The field initializer leaves the action enabled.
        /// </summary>
        public ActionMatrixData()
        {

        }

        /// <summary>
        /// The field initializer runs first, then this argument overrides it.
        /// </summary>
        public ActionMatrixData( bool a_enabledByDefault)
        {
            m_enabled = a_enabledByDefault;
        }

    }
}
