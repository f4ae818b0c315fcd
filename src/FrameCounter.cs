/*
 * Keeps a rolling average frame rate: each Update turns a frame time into a rate, keeps only the
 * last 100 rates in a queue and averages them.
 */
using System.Collections.Generic;
using System.Linq;

namespace Shmup_GL
{
    /// <summary>
    /// Average frames per second over the last drawn frames
    /// </summary>
    public class FrameCounter
    {
        private const int MaximumSamples = 100;
        private readonly Queue<float> sampleBuffer = new Queue<float>();

        public float AverageFramesPerSecond { get; private set; }

        public void Update(float _deltaTime)
        {
            // Zero or negative frame times are skipped, which also avoids dividing by zero.
            if (_deltaTime <= 0)
            {
                return;
            }

            sampleBuffer.Enqueue(1.0f / _deltaTime);
            if (sampleBuffer.Count > MaximumSamples)
            {
                sampleBuffer.Dequeue();
            }

            AverageFramesPerSecond = sampleBuffer.Average();
        }
    }
}
