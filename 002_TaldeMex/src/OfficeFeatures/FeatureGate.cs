/*
 * Decides whether an OfficeFeature may be used, through a lazily created singleton whose
 * constructor fills a list of restricted features. For any application type other than
 * FreeVersion, a feature is allowed unless it is on that restricted list. The free version instead
 * allows a fixed group of transitions only for application versions other than Automatic, MSO_2003
 * and MSO_2007, and checks every other feature against a disabled list that starts empty.
 */
using OfficeFeatures;
using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;


namespace OfficeFeatures
{
    internal partial class FeatureGate
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static FeatureGate GetInstance()
        {
            if (instance == null)
            {
                instance = new FeatureGate();
            }
            return instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private FeatureGate()
		{
			this.restrictedFeatures = new List<OfficeFeature>();
			this.disabledFeatures = new List<OfficeFeature>();
			this.restrictedFeatures.Clear();
			this.restrictedFeatures.Add(OfficeFeature.OpenGate);
			this.restrictedFeatures.Add(OfficeFeature.ZoomUltra);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFeatureAvailable(OfficeFeature transition)
        {
            if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType != SyvoMex.TaldeMex.ApplicationType.FreeVersion)
            {
                // For example, OpenGate or ZoomUltra returns false here, and any other feature
                // returns true.
                return this.restrictedFeatures.Count == 0 || this.restrictedFeatures.IndexOf(transition) == -1;
            }
            if (transition == OfficeFeature.Prismatic || transition == OfficeFeature.VortexForward || transition == OfficeFeature.SlideHorizontal || transition == OfficeFeature.CastAway || transition == OfficeFeature.MotionBlur || transition == OfficeFeature.DropDown || transition == OfficeFeature.VortexUltra)
            {
                return App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion != SyvoMex.TaldeMex.AppVersion.Automatic && App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion != SyvoMex.TaldeMex.AppVersion.MSO_2003 && App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion != SyvoMex.TaldeMex.AppVersion.MSO_2007;
            }
            // The disabled list starts empty, so this returns true unless features are added to it
            // elsewhere.
            return this.disabledFeatures.Count == 0 || this.disabledFeatures.IndexOf(transition) == -1;
        }

        private List<OfficeFeature> restrictedFeatures;
        private static FeatureGate instance;

        private List<OfficeFeature> disabledFeatures;
    }
}
