// Stand-in for Unity's UI library (UnityEngine.UI.dll): the Text and Slider members the scripts use.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public bool IsActive() => enabled && gameObject.activeInHierarchy;
    }

    public class Slider : Behaviour
    {
        public float minValue, maxValue = 1;
        float current;
        /// <summary>Kept between minValue and maxValue.</summary>
        public float value
        {
            get => current;
            set => current = System.Math.Clamp(value, minValue, maxValue);
        }
    }
}
