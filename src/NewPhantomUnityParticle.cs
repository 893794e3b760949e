/*
 * Computes one particle's state from the time since its creation, read from
 * PhantomUtil.PhantomGetTimeMS, as a fraction of its lifetime. Start and end values held in its
 * fields are interpolated by that fraction. The parent emitter supplies the switches and the 128
 * by 128 gradient tables that can override colour, opacity, scale and position, and the particle's
 * own indices choose the table columns. Update sets bExpired once the lifetime has passed or a
 * black-hole gravity well absorbs the particle.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
public class NewPhantomUnityParticle
{
	public PhantomPoint			position;
	public PhantomPoint			initialPosition;
    public PhantomPoint         offset;
    public float			    scale;
    public float			    fade;
    public float			    rotate;

    public bool                 bExpired;

    public float                lastUpdateTime;

    public float                xVel;
    public float                xAcceleration =	0;
	public float        		yVel;
    public float                yAcceleration = 0;
    public float                startScale;
    public float                endScale;
    public float                startRotation;
    public float                rotateRate;
    public float                startFade;
    public float                endFade;
    public PhantomColor                 startColor;
    public PhantomColor                 endColor;
    public PhantomColor                 color;
    public float                createTime;
    public float                lifetime;
    public float                 width;
    public float                 height;
    public float                localXAccel;
    public float                localYAccel;
    public float                gravityXPos;
    public float                gravityYPos;
    //tile map stuff
    public int                  tilemapCurrentFrame;//! Current frame of tile map
    public float                timeSinceLastFrameUpdate;
    //gradient stuff
    public float                interp;
    /// <summary>
    /// Column indices into the parent's gradient tables; the row is taken from lifetime progress.
    /// </summary>
    public int                  opacityIndex;
    public int                  colorIndex;
    public int                  scaleIndex;
    public int                  positionIndex;

    public NewPhantomParticleEmitter parent;

    public NewPhantomUnityParticle(NewPhantomParticleEmitter newParent)
    {
        parent = newParent;
    }

	public void Update()
	{ 
		float angle = 0;
	    float currentTimeMS = PhantomUtil.PhantomGetTimeMS();
		// Once the elapsed time exceeds lifetime, the particle is only flagged as expired, and
		// none of its other state changes.
		if (currentTimeMS - createTime > lifetime)
		{
		    bExpired = true;
		}
		else
		{
			float percentage = (float)(currentTimeMS - createTime)/lifetime;
            
			//HACK ALERT:
			//Floating errors occur when currentTimeMS - createTime is almost lifetime
			//This results in divisions by zero and arcsins of values over 1
			//so ive added these if statements
			if (percentage > 1)
				percentage = 1;
			if (percentage < 0)
				percentage = 0;
            
            if (parent.bReverse)
            {
                percentage = 1.0f-percentage;
            }

            // Progress times lifetime, divided by 1000: a lifetime of 2000 with 500 elapsed gives
            // percentage 0.25 and delta 0.5, or 0.75 and 1.5 when reversed.
            float delta = percentage * lifetime/1000;
            if (parent.bWavy || parent.bMatchRotationToDirection)
            {
				// The direction of the current velocity, including acceleration, feeds both
				// rotation matching and the wave offset.
				float xTemp = xVel + xAcceleration * delta + (localXAccel)*delta;
                float yTemp = yVel + yAcceleration * delta + (localYAccel)*delta;

                angle = Mathf.Atan2(yTemp,xTemp);
            }
            if (parent.bUsePositionGradient)
            {
                // The gradient cell replaces elapsed time in the velocity term only; a percentage
                // of 0.25 reads row 31.
                float grad = parent.positionGradient[(int)(percentage * 127), positionIndex];
				position.x = initialPosition.x + xVel * grad + 0.5f * xAcceleration * delta * delta + 0.5f * (localXAccel) * delta * delta;
                position.y = initialPosition.y + yVel * grad + 0.5f * yAcceleration * delta * delta + 0.5f * (localYAccel) * delta * delta;
            }
            else
            {
				// Motion under constant acceleration: xVel 10 and xAcceleration 4, with no local
				// acceleration, move x by 5 + 0.5 = 5.5 from its start at delta 0.5.
				position.x = initialPosition.x + xVel * delta + 0.5f * xAcceleration * delta * delta + 0.5f * (localXAccel) * delta * delta;
                position.y = initialPosition.y + yVel * delta + 0.5f * yAcceleration * delta * delta + 0.5f * (localYAccel) * delta * delta;
            }

            if (parent.bUseGravity)
            {
                float fDist;
                // Distance to the well, with x stretched by the resolution aspect. The squared
                // ratio of delta to fDur pulls the particle that share of the remaining gap: fDist
                // 0.5, power 1 and strength 2 give fDur 1, and at delta 0.5 a quarter of the gap.
                fDist = Mathf.Pow(Mathf.Pow((gravityXPos-initialPosition.x)*parent.emitterResolutionWidth/parent.emitterResolutionHeight,2.0f) + Mathf.Pow(gravityYPos-initialPosition.y,2.0f),0.5f); 
                float fDur = fDist/parent.gravityPower*parent.gravityStrength;
    			float fMod = delta/fDur;
                fMod *= fMod;

    			position.x += ((gravityXPos - position.x) * fMod);
    			position.y += ((gravityYPos - position.y) * fMod);

                fDist = Mathf.Pow(Mathf.Pow((gravityXPos-position.x)*parent.emitterResolutionWidth/parent.emitterResolutionHeight,2.0f) + Mathf.Pow(gravityYPos-position.y,2.0f),0.5f); 
                // A black hole absorbs the particle inside gravityRadius or once the pull
                // overshoots; returning here leaves lastUpdateTime and the remaining properties
                // unchanged.
                if (fDist < parent.gravityRadius || fMod > 1)
                {
                    if (parent.bBlackHole)
                    {
                        bExpired = true;
                        return;
                    }
                }
            }
            scale = startScale + (endScale - startScale) * percentage;
            if (parent.bMatchRotationToDirection)
            {
                rotate = angle * 180/3.1415926f + 90;
            }
            else
            {
                rotate = startRotation + rotateRate * delta;
            }
            fade = startFade + (endFade - startFade) * percentage;
            // Only red, green and blue are interpolated; alpha is not set here, and fade carries
            // the opacity.
            color.r = startColor.r + (endColor.r - startColor.r)*percentage;
            color.g = startColor.g + (endColor.g - startColor.g)*percentage;
            color.b = startColor.b + (endColor.b - startColor.b)*percentage;
            
            //COLOR GRADIENT STUFF
            if (parent.bUseColorGradient)
            {
                int x = (int)(percentage * 127);
                int y = colorIndex;

                color.r = parent.colorGradient[x, y].r;
                color.g = parent.colorGradient[x, y].g;
                color.b = parent.colorGradient[x, y].b;
            }
            
            //OPACITY GRADIENT
            if (parent.bUseOpacityGradient)
            {
                int x = (int)(percentage * 127);
                int y = opacityIndex;

                fade = parent.opacityGradient[x, y];
            }
            
            //Scale GRADIENT STUFF
            if (parent.bUseScaleGradient)
            {
                int x = (int)(percentage * 127);
                int y = scaleIndex;

                scale *= parent.scaleGradient[x, y];
            }
			
			if (parent.bWavy)
			{
				
				offset.x = 0.0f;
				
				// The wave uses unreversed elapsed time: a period of 1000 at 250 elapsed gives a
				// quarter turn and the full amplitude. The offset is then rotated to lie across
				// the direction of travel.
				float testTime = PhantomUtil.PhantomGetTimeMS() - createTime;
				float omega = (2 * 3.1415926f) * (testTime / parent.period);
				offset.y = parent.amplitude * Mathf.Sin(omega);
				
				offset = offset.RotateAroundPoint(new PhantomPoint (0f, 0f),angle);
			}
			else
			{
		        offset.x = 0.0f;
		        offset.y = 0.0f;
			}
            // At most one frame is advanced per Update, however far past the interval the clock
            // is, and the frame wraps to 0 at tilemapFrameCount.
            if (parent.bUsesTilemap && timeSinceLastFrameUpdate + parent.tileMapUpdateInterval < PhantomUtil.PhantomGetTimeMS())
            {
                tilemapCurrentFrame++;
                if (tilemapCurrentFrame >= parent.tilemapFrameCount)
                {
                    tilemapCurrentFrame = 0;
                }
                timeSinceLastFrameUpdate = PhantomUtil.PhantomGetTimeMS();
            }
		}
		
		lastUpdateTime = currentTimeMS;
	}
}
}
