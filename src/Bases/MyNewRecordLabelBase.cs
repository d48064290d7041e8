/*
 * A label that draws a list of particle systems under its own content on every draw. Each system
 * is stepped in turn, and a system is dropped once its Update returns false. Callers add systems
 * through the public ParticleSystemList, and the label removes the finished ones itself.
 */
using System;
using System.Collections.Generic;


using Microsoft.Xna.Framework;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.XNA;
using AEMobile.Android.GameFramework.Sprite;
using AEMobile.Android.GameFramework.XNA.Effects;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using AEMobile.Android.GameFramework.XNA.Graphics;
using AngryChef.Screens;
using AngryChef.Effects;
using AngryChef.Helpers;

namespace AngryChef.Bases
{
    public class MyNewRecordLabelBase:AEMobile.Android.GameFramework.UI.Control.Label
    {
        public List<ParticleSystem> ParticleSystemList;
        public MyNewRecordLabelBase ()
        {
            ParticleSystemList=new List<ParticleSystem>();
        }
        public override void Draw (AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
			ExtensionHelper.IsNotEmpty(ParticleSystemList);
			// The loop runs backward so that Remove does not shift items that have not been
			// visited yet. Each system is drawn before it is updated, so a finishing system still
			// gets one last draw. base.Draw comes after the loop, so the label is drawn over the
			// particles.
			for (int i = ParticleSystemList.Count - 1; i >= 0; i--) {
				var particleSystem = ParticleSystemList [i];
				particleSystem.Draw (spriteBatch);
				if (!particleSystem.Update (elapsedTime))
					ParticleSystemList.Remove (particleSystem);
			}
			base.Draw (spriteBatch, elapsedTime, totalTime);
        }
    }
}
