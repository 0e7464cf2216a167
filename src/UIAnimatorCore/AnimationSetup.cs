/*
 * Serializable holder for an ordered list of animation stages and two UnityEvents, one for start
 * and one for finish. Only getters are exposed, so callers change the stage list in place rather
 * than replacing it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UIAnimatorCore {

    [System.Serializable]
    public class AnimationSetup {

        [SerializeField]
        private List<AnimationStage> m_animationStages;

        public List<AnimationStage> AnimationStages {
            get { return m_animationStages; }
        }

        [SerializeField]
        private UnityEvent m_onStartAction;

        [SerializeField]
        private UnityEvent m_onFinishedAction;

        public UnityEvent OnFinishedAction {
            get { return m_onFinishedAction; }
        }

        public UnityEvent OnStartAction {
            get { return m_onStartAction; }
        }

        public AnimationSetup() {
            // A new setup starts with one default stage rather than an empty list.
            m_animationStages = new List<AnimationStage>() { new AnimationStage() };
        }
    }
}
