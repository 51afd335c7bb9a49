using Obsalin.SportovnivozyCz.Model;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using System;
using System.Runtime.CompilerServices;

namespace Obsalin
{
    /// <summary>Sets the progress bar of the detail pass for Total steps.</summary>
    public class ProgressContext
    {
        public FrmSportovnivozyCz ownerForm;
        public int Total;

        public void ShowProgress()
        {
            ownerForm.Progres.Maximum = Total;
            ownerForm.Progres.Value = 0;
        }
    }

    /// <summary>The lead at hand in the detail pass, and the matches against it.</summary>
    public class LeadContext
    {
        public Lead Lead;

        public bool IsDuplicateLead(Lead lead) => lead.Url == Lead.Url;

        public bool IsDuplicateLeadByDetail(Lead lead) => lead.Name == Lead.Name;

        public bool IsDuplicateTarget(LeadTarget target) => IsCurrentTarget(target);

        public bool IsDuplicateTargetByDetail(LeadTarget target) => IsCurrentTarget(target);

        public bool IsCurrentTarget(LeadTarget target) => target.Url == Lead.Url;
    }

    /// <summary>Draws the phone image onto a canvas.</summary>
    public class ImageContext
    {
        public Image<Rgba32> backgroundImage;

        public void DrawBackground(IImageProcessingContext canvas)
        {
            canvas.DrawImage(backgroundImage, 1f);
        }
    }

    /// <summary>The call site of the menu callback, made once.</summary>
    public static class CallSiteCache
    {
        public static CallSite<Action<CallSite, object, Account, string>> AccountTextSite;
    }
}
