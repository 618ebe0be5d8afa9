// Stands in for the phone itself: starts TwinsLand at its manifest's page, prints the screen after
// each pass of the queue when it has changed, and takes the lines "tap <number or name>", "back",
// "away" and "rotate <PageOrientation>".
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Phone.Controls;
using WindowsPhone;

var lines = new ConcurrentQueue<string>();
var tappable = new List<UIElement>();
string last = null;

// Prints the screen unless it is the one printed last; runs after each pass of the queue too.
void Print()
{
    if (Host.Exited)
        return;
    tappable.Clear();
    var screen = new StringBuilder($"== {Host.Page.GetType().Name} ({Host.Page.Orientation}) ==\n");
    foreach (var (element, depth, canTap) in Host.Screen())
    {
        if (canTap)
            tappable.Add(element);
        string line = new string(' ', 2 * depth) + (canTap ? $"[{tappable.Count}] " : "") + element.GetType().Name;
        line += (element as FrameworkElement).Name is string name ? " " + name : "";
        line += Host.Text(element) is string text ? $" \"{text}\"" : "";
        line += Host.Picture(element) is string picture ? " " + picture : "";
        if ((element as TextBlock)?.Foreground is SolidColorBrush brush)
            line += " (" + typeof(Colors).GetProperties().FirstOrDefault(p => p.GetValue(null).Equals(brush.Color))?.Name + ")";
        screen.AppendLine(line);
    }
    if (screen.ToString() != last)
        Console.Write(last = screen.ToString());
}

Host.AfterPass = Print;
Host.Start(new TwinsLand.App());
Print();
new Thread(() =>
{
    string line;
    while ((line = Console.ReadLine()) != null)
    {
        lines.Enqueue(line);
        Host.Wake();
    }
    lines.Enqueue(null);
    Host.Wake();
}) { IsBackground = true }.Start();

while (!Host.Exited)
{
    if (lines.IsEmpty)
        Host.WaitForWork(Timeout.Infinite);
    Host.RunQueue();
    if (!lines.TryDequeue(out string command))
        continue;
    if (command == null)
        break;
    string[] words = command.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    if (words.Length == 2 && words[0] == "tap")
    {
        bool reached = int.TryParse(words[1], out int n)
            ? n >= 1 && n <= tappable.Count && Host.Tap(tappable[n - 1])
            : Host.Tap(words[1]);
        if (!reached)
            Console.WriteLine("(nothing tappable there)");
    }
    else if (words.Length == 1 && words[0] == "back")
        Host.Back();
    else if (words.Length == 1 && words[0] == "away")
        Host.SwitchAwayAndBack();
    else if (words.Length == 2 && words[0] == "rotate" && Enum.TryParse(words[1], out PageOrientation orientation))
        Host.Rotate(orientation);
    else
    {
        Console.WriteLine("commands: tap <number or name>, back, away, rotate <PageOrientation>");
        continue;
    }
    Print();
}
if (Host.Exited)
    Console.WriteLine("(the app has exited)");
