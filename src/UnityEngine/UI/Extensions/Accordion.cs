/*
 * Holds the settings for a group component that requires a vertical layout group, a content size
 * fitter and a toggle group on the same object. It exposes which transition style applies and how
 * long it lasts.
 */
namespace UnityEngine.UI.Extensions
{
	[RequireComponent(typeof(VerticalLayoutGroup), typeof(ContentSizeFitter),typeof(ToggleGroup))]
	[AddComponentMenu("UI/Extensions/Accordion/Accordion Group")]
	public class Accordion : MonoBehaviour {

 		/// <summary>
 		/// Defaults to Instant with a duration of 0.3. Both fields are serialized, so they can be
 		/// set in the Inspector and read or changed at run time through the plain properties below.
 		/// </summary>
 		[SerializeField]
        private Transition m_Transition = Transition.Instant;
		[SerializeField]
		private float m_TransitionDuration = 0.3f;

        public enum Transition
        {
            Instant,
            Tween
        }

        public Transition transition
        {
            get { return m_Transition; }
            set { m_Transition = value; }
        }

        public float transitionDuration
        {
            get { return m_TransitionDuration; }
            set { m_TransitionDuration = value; }
        }
	}
}
