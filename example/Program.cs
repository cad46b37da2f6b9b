using System;
using System.Threading;

// Starts the scene, then hands each step typed on standard input to ActionManager.DoAction, with a frame after
// each; after the last step the game plays on for a second, one more frame, before the example quits.
Scene scene = new Scene();
DateTime last = DateTime.Now;
void Frame()
{
    scene.Update((float)(DateTime.Now - last).TotalSeconds);
    last = DateTime.Now;
}
for (string line; (line = Console.ReadLine()) != null; Frame())
{
    scene.Step(line);
}
Thread.Sleep(1000);
Frame();
