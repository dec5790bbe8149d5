// Stand-in for the DigitalPersona One Touch SDK (DPFP), written from the project's callers
// (Tortara.Framework.Biometrics DigitalPersonaFingerEnrollment, DigitalPersonaFingerIdentify, DigitalPersonaFingerprintUserControl).
// A fingerprint reader is a device: this plain stand-in finds no reader, so a started capture
// never delivers a sample and the code's own "no scan yet" paths run. The data objects and the
// enrollment count work on whatever features they are given.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DPFP
{
    /// <summary>A fingerprint scan, as a reader delivers it.</summary>
    public class Sample
    {
        internal Sample()
        {
        }
    }

    /// <summary>Features extracted from a sample, serialisable to bytes.</summary>
    public class FeatureSet
    {
        internal byte[] Data = new byte[0];

        public int Size
        {
            get { return Data.Length; }
        }

        /// <summary>Copies the features into the given array (sized by Size).</summary>
        public void Serialize(ref byte[] bytes)
        {
            if (bytes == null || bytes.Length < Data.Length)
                bytes = new byte[Data.Length];
            Array.Copy(Data, bytes, Data.Length);
        }
    }

    /// <summary>An enrolled fingerprint template, serialisable to bytes.</summary>
    public class Template
    {
        internal byte[] Data = new byte[0];

        public int Size
        {
            get { return Data.Length; }
        }

        public void Serialize(ref byte[] bytes)
        {
            if (bytes == null || bytes.Length < Data.Length)
                bytes = new byte[Data.Length];
            Array.Copy(Data, bytes, Data.Length);
        }
    }
}

namespace DPFP.Capture
{
    public enum CaptureFeedback
    {
        None,
        Good
    }

    /// <summary>Receives a capture's events.</summary>
    public interface EventHandler
    {
        void OnComplete(object Capture, string ReaderSerialNumber, DPFP.Sample Sample);

        void OnFingerGone(object Capture, string ReaderSerialNumber);

        void OnFingerTouch(object Capture, string ReaderSerialNumber);

        void OnReaderConnect(object Capture, string ReaderSerialNumber);

        void OnReaderDisconnect(object Capture, string ReaderSerialNumber);

        void OnSampleQuality(object Capture, string ReaderSerialNumber, CaptureFeedback CaptureFeedback);
    }

    /// <summary>A capture operation on the reader. No reader is attached: no event is ever raised.</summary>
    public class Capture
    {
        public EventHandler EventHandler { get; set; }

        public bool Capturing { get; private set; }

        public void StartCapture()
        {
            Capturing = true;
        }

        public void StopCapture()
        {
            Capturing = false;
        }
    }

    public class SampleConversion
    {
        /// <summary>A sample's picture; with no reader there is no scan to draw, so the bitmap is left as given.</summary>
        public void ConvertToPicture(DPFP.Sample Sample, ref Bitmap Bitmap)
        {
        }
    }
}

namespace DPFP.Processing
{
    public enum DataPurpose
    {
        Enrollment,
        Verification
    }

    public class FeatureExtraction
    {
        /// <summary>Extracts features from a sample; a sample that holds no scan gives no feedback (None) and no features.</summary>
        public void CreateFeatureSet(DPFP.Sample Sample, DataPurpose Purpose, ref DPFP.Capture.CaptureFeedback Feedback, ref DPFP.FeatureSet Features)
        {
            Feedback = DPFP.Capture.CaptureFeedback.None;
        }
    }

    /// <summary>Builds a template from a number of feature sets (four).</summary>
    public class Enrollment
    {
        public enum Status
        {
            Insufficient,
            Ready,
            Failed
        }

        private const int SamplesNeeded = 4;
        private readonly List<byte[]> features = new List<byte[]>();

        public int FeaturesNeeded
        {
            get { return SamplesNeeded - features.Count; }
        }

        public Status TemplateStatus
        {
            get { return features.Count >= SamplesNeeded ? Status.Ready : Status.Insufficient; }
        }

        /// <summary>The template once Ready (the feature sets joined), else null.</summary>
        public DPFP.Template Template
        {
            get { return TemplateStatus == Status.Ready ? new DPFP.Template { Data = features.SelectMany(f => f).ToArray() } : null; }
        }

        public void AddFeatures(DPFP.FeatureSet FeatureSet)
        {
            if (FeatureSet == null)
                throw new ArgumentNullException(nameof(FeatureSet));
            if (features.Count < SamplesNeeded)
                features.Add(FeatureSet.Data);
        }

        public void Clear()
        {
            features.Clear();
        }
    }
}

namespace DPFP.Verification
{
    /// <summary>Compares feature sets with a template; the callers only create it.</summary>
    public class Verification
    {
    }
}
