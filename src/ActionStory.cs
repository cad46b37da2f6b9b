using System.Collections.Generic;

namespace Amnesia
{
    /// <summary>
    /// One scripted story step: the function that runs it and its parameters.
    /// </summary>
    public class ActionStory
    {
        public string function;
        public List<string> listParameter;
    }
}
