// Stands in for the Windows Phone 8 runtime: storyboards that set their final values at once, headless.
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Media.Animation
{
    public class Timeline : DependencyObject
    {
    }

    public class DoubleAnimation : Timeline
    {
        public double? From { get; set; }
        public double? To { get; set; }
    }

    [Content("KeyFrames")]
    public class ObjectAnimationUsingKeyFrames : Timeline
    {
        public List<DiscreteObjectKeyFrame> KeyFrames { get; } = new List<DiscreteObjectKeyFrame>();
    }

    public class DiscreteObjectKeyFrame : DependencyObject
    {
        public object Value { get; set; }
    }

    [Content("Children")]
    public class Storyboard : Timeline
    {
        public static readonly DependencyProperty TargetNameProperty = new DependencyProperty(typeof(string));
        public static readonly DependencyProperty TargetPropertyProperty = new DependencyProperty(typeof(string));

        public List<Timeline> Children { get; } = new List<Timeline>();
        public event EventHandler Completed;

        /// <summary>
        /// Sets each animation's final value on its target, then queues Completed.
        /// </summary>
        public void Begin()
        {
            foreach (Timeline animation in Children)
            {
                object target = Scope[(string)animation.GetValue(TargetNameProperty)];
                // With only From set, From is the value left on the target, whereas the phone
                // animates from From back to the property's base value.
                object value = animation is DoubleAnimation number
                    ? number.To ?? number.From
                    : ((ObjectAnimationUsingKeyFrames)animation).KeyFrames.Last().Value;
                // "(UIElement.Projection).(PlaneProjection.RotationY)" walks Projection, then RotationY.
                string[] steps = ((string)animation.GetValue(TargetPropertyProperty)).Split(").");
                for (int i = 0; i < steps.Length; i++)
                {
                    string step = steps[i].Trim('(', ')');
                    var property = target.GetType().GetProperty(step.Substring(step.LastIndexOf('.') + 1));
                    if (i < steps.Length - 1)
                        target = property.GetValue(target);
                    else
                        property.SetValue(target, XamlLoader.ConvertValue(value, property.PropertyType));
                }
            }
            Dispatcher.BeginInvoke(() => Completed?.Invoke(this, EventArgs.Empty));
        }
    }
}
