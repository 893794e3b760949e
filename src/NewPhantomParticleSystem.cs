/*
 * Holds a list of particle emitters and passes each lifecycle call (start, stop, kill, update,
 * draw, gravity wells, flips, clipping and scale flags) on to every non-null emitter. Emitters
 * come from an XML effect description read in one streaming pass. Each Emitter element appends a
 * fresh emitter, and the text of each child element is written to that emitter's matching field.
 * The closing Emitter tag creates the emitter's renderable, loads its texture and converts pixel
 * measures into fractions of the texture. Gradient tables named in the description are read from
 * separate byte assets into 128 by 128 arrays. Update restarts all emitters whenever the system is
 * playing, set to loop, and no emitter is still animating.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
public class NewPhantomParticleSystem
{
    /// <summary>
    /// Emitters in load order; their positions match the emitterIndex counter used while parsing,
    /// because LoadFromEFXFile empties the list before appending.
    /// </summary>
    public PhantomArrayList<NewPhantomParticleEmitter>		emitters;

    /// <summary>
    /// Set only through SetLoopFlag and carried over by Clone; Update reads it to decide whether to
    /// restart emitters that have finished.
    /// </summary>
    private bool										bLoops;
	/// <summary>
	/// True between Start and the next Stop or KillAll; Update restarts looping emitters only while
	/// it holds.
	/// </summary>
	private bool										bIsPlaying;
	
	/// <summary>
	/// Starts with an empty emitter list and both flags false, so a new system neither plays nor
	/// loops until told to.
	/// </summary>
	public NewPhantomParticleSystem ()
	{
		emitters = new PhantomArrayList<NewPhantomParticleEmitter>();
	}
	
	/// <summary>
	/// Kills the particles of each non-null emitter, then empties the list. The emitters'
	/// renderable game objects are not destroyed here; Unload does that before calling this. The
	/// playing flag is left as it was.
	/// </summary>
	public void Destroy()
	{
        for (int i = 0; i < emitters.Size(); i++)
        {
            if (emitters[i] != null)
            {
                emitters[i].KillAll();
            }
        }
		emitters.Clear();
	}
	
	/// <summary>
	/// Marks the system as playing before starting the emitters, so a later Update can restart them
	/// when they finish if looping is on.
	/// </summary>
	public void Start()
	{
		bIsPlaying = true;

        for (int i = 0; i < emitters.Size(); i++)
        {
            if (emitters[i] != null)
            {
                emitters[i].Start();
            }
        }
	}
	
	/// <summary>
	/// Clears the playing flag so Update no longer restarts the emitters, then calls Stop on each
	/// non-null emitter.
	/// </summary>
	public void Stop()
	{
		bIsPlaying = false;

        for (int i = 0; i < emitters.Size(); i++)
        {
            if (emitters[i] != null)
            {
                emitters[i].Stop();
            }
        }
	}
	
	/// <summary>
	/// Like Stop, this clears the playing flag, which also ends looping restarts, but it calls
	/// KillAll on each emitter instead; the emitters stay in the list for a later Start.
	/// </summary>
	public void KillAll()
	{
		bIsPlaying = false;

        for (int i = 0; i < emitters.Size(); i++)
        {
            if (emitters[i] != null)
            {
                emitters[i].KillAll();
            }
        }
	}
		
	/// <summary>
	/// Destroys each emitter's renderable game object, then kills the particles and empties the
	/// list through Destroy.
	/// </summary>
	public void Unload()
	{
        // Runs before Destroy because Destroy empties the list, after which the renderables could
        // no longer be reached. Each entry is used directly, so every emitter must be non-null and
        // have a Renderable, as LoadFromEFXFile gives each one at its closing Emitter tag.
        for (int i = 0; i < emitters.Size(); i++)
        {
            PhantomComponent.Destroy(emitters.At(i).Renderable.gameObject);
        }
		Destroy();
	}
	
	/// <summary>
	/// Builds a new system holding a clone of each emitter, with the new system passed in as each
	/// clone's parent. Only bLoops is carried over, so the copy starts out not playing and works
	/// out its estimated duration afresh on first request.
	/// </summary>
	public NewPhantomParticleSystem Clone()
	{
		int i = 0;
		
		NewPhantomParticleSystem newSystem = new NewPhantomParticleSystem();
		
		//Copy the emitters.  Uses clone for array decoupling.
		for(i = 0 ; i < emitters.Size() ; i++)
		{
            // Each entry is used without a null check, so the list must hold no null emitters when
            // cloning.
            newSystem.emitters.Add(emitters.At(i).Clone(newSystem));
        }
        newSystem.bLoops = bLoops;
		return newSystem;
	}

	/// <summary>
	/// Uses the centre point (0.5, 0.5), which Update(x, y) turns into a zero offset for the
	/// emitters.
	/// </summary>
	public void Update ()
	{
		Update (0.5f, 0.5f);
	}
	
	/// <summary>
	/// Takes (0.5, 0.5) as the centre and passes each emitter the offset from it, so Update(0.75,
	/// 0.5) hands the emitters (0.25, 0). IsAnimating is checked after the emitters have updated. A
	/// playing, looping system whose emitters have all stopped animating is therefore restarted
	/// through Start in the same call in which the last one finishes.
	/// </summary>
	public void Update(float x, float y)
	{
        for (int i = 0; i < emitters.Size(); i++)
        {
            if (emitters[i] != null)
            {
                emitters[i].Update(x - 0.5f, y - 0.5f);
            }
        }

        if (bIsPlaying && bLoops && !IsAnimating())
        {
            Start();
        }
	}

	/// <summary>
	/// Draws with the centre point, the same default that Update() uses.
	/// </summary>
	public void Draw ()
	{
		Draw (0.5f, 0.5f);
	}
	
	/// <summary>
	/// x and y are not passed on; each non-null emitter draws with the argument false, so the
	/// result depends only on emitter state.
	/// </summary>
	public virtual void Draw(float x, float y)
	{
        for (int i = 0; i < emitters.Size(); i++)
        {
            if (emitters[i] != null)
            {
                emitters[i].Draw(false);
            }
        }

	}
	
	/// <summary>
	/// Passes the same well position to each non-null emitter as given, without the centre offset
	/// that Update applies to its coordinates.
	/// </summary>
	public void PlaceGravityWell(float fXPos, float fYPos)
	{
        for (int i = 0; i < emitters.Size(); i++)
        {
            if (emitters[i] != null)
            {
                emitters[i].PlaceGravityWell(fXPos, fYPos);
            }
        }
	}
	
	/// <summary>
	/// Appends without a null check and without creating a renderable. Update, Draw and the other
	/// loops skip null entries, but Unload, Clone and GetEstimatedDuration use every entry
	/// directly.
	/// </summary>
	public void AddEmitter(NewPhantomParticleEmitter pEmitter)
	{
		emitters.Add(pEmitter);
	}
	
	/// <summary>
	/// Appends an emitter whose parent is this system; LoadFromEFXFile relies on it landing at the
	/// end of the list, at the index it tracks.
	/// </summary>
	public void CreateEmitter()
	{
		emitters.Add(new NewPhantomParticleEmitter(this));
	}
	
    /// <summary>
    /// Writes the same scale to each emitter present now; emitters added later, including those
    /// from a later load, keep their own value.
    /// </summary>
    public void SetScale(float xScale, float yScale)
    {
        for (int i = 0; i < emitters.Size(); i++)
        {
            if (emitters[i] != null)
            {
                emitters[i].scale.x = xScale;
                emitters[i].scale.y = yScale;
            }
        }
    }
	
	/// <summary>
	/// Returns true as soon as one non-null emitter reports animating, and false for an empty list.
	/// </summary>
	public bool IsAnimating()
	{
        for (int i = 0; i < emitters.Size(); i++)
        {
            if (emitters[i] != null)
            {
                if (emitters[i].IsAnimating())
                {
                    return true;
                }
            }
        }
		return false;
	}
	
	/// <summary>
	/// Cached result of GetEstimatedDuration; -1 marks it as not yet computed.
	/// </summary>
	private float _estimatedDuration = -1;

	/// <summary>
	/// Returns the largest estimate among the emitters; estimates of 1.5 and 3 give 3. The value is
	/// computed once and then served from the cache. With no emitters, or while every estimate is
	/// below zero, the value stays negative and is recomputed on each call.
	/// </summary>
	public float GetEstimatedDuration()
	{
		if (_estimatedDuration < 0)
		{
			float fTest;
            for (int i = 0; i < emitters.Size(); i++)
            {
                // Every entry is used directly, so the list must hold no null emitters here.
                fTest = emitters[i].GetEstimatedDuration();
                if (fTest > _estimatedDuration)
                {
                    _estimatedDuration = fTest;
                }
            }
		}
		return _estimatedDuration;
	}

    /// <summary>
    /// Loads through Resources and takes the directory for related assets from the path itself:
    /// everything up to and including the last '/', so "fx/fire/smoke" gives "fx/fire/". A path
    /// with no '/' gives LastIndexOf -1, a length of 0 and an empty directory.
    /// </summary>
    public void LoadFromEFXFileAsResource(string filePath)
    {
        LoadFromEFXFile(null, filePath, filePath.Substring(0,filePath.LastIndexOf("/")+1));
    }

    /// <summary>
    /// Uses an empty directory, so gradients and textures are looked up by bare file name, both in
    /// the bundle and through Resources.
    /// </summary>
    public void LoadFromEFXFile(PhantomAssetBundle assetBundle, string filePath)
    {
        LoadFromEFXFile(assetBundle, filePath, string.Empty);
    }

	/// <summary>
	/// Replaces the current emitters with those described in the XML text asset at filePath. The
	/// asset is read from the bundle when one is given and from Resources otherwise. The
	/// description itself is found by filePath alone; directory is used only for the textures and
	/// gradient assets it names. If the description is missing, the system is left empty, because
	/// Destroy has already run.
	/// </summary>
	public void LoadFromEFXFile(PhantomAssetBundle assetBundle, string filePath, string directory)
	{
		// Clears the previous emitters first so that emitterIndex, starting at -1, lines up with
		// list positions. Renderables of the earlier emitters are not destroyed by this call.
		Destroy();
        TextAsset efxFile = (assetBundle != null) ? assetBundle.Load<TextAsset>(filePath, directory) : Resources.Load<TextAsset>(filePath);
		if (efxFile != null)
		{
			// Index of the emitter being filled; the first Emitter element raises it to 0. Member
			// elements are expected inside an Emitter element, since their text is written to
			// emitters[emitterIndex].
			int		emitterIndex = -1;
			// Name of the most recent element other than Emitter; the next Text node is assigned
			// to the field it names. It is cleared at each end tag and at each Emitter start, so
			// stray text matches no field.
			string	memberName = string.Empty;
			
            // Row counter shared by all the gradient loops below.
            short j = 0;
			
			XmlReaderSettings xrSettings = new XmlReaderSettings();
            // Characters outside the ranges XML allows are not rejected by the reader.
            xrSettings.CheckCharacters = false;
            // Whitespace between elements arrives as Whitespace nodes, not Text, so the switch
            // below passes over it.
            xrSettings.IgnoreWhitespace = false;
			XmlReader xrEFX = XmlReader.Create(new StringReader(efxFile.text), xrSettings);
			// For <version>3</version> inside an Emitter, the Element node sets memberName to
			// "version", the Text node writes 3 to versionNumber, and the EndElement clears
			// memberName again.
			while (xrEFX.Read())
			{
                switch (xrEFX.NodeType)
                {
                    case XmlNodeType.Element:
                        switch (xrEFX.Name)
                        {
                            // Each Emitter element appends a fresh emitter and moves the index to
                            // it, so emitters keep document order.
                            case "Emitter":
                                CreateEmitter();
                                emitterIndex++;
                                memberName = string.Empty;
                                break;
                            default:
                                memberName = xrEFX.Name;
                                break;
                        }
                        break;
                    // Text under an element name that no case matches is ignored.
                    case XmlNodeType.Text:
                        switch (memberName)
                        {
                            case "version":
                                // Integer fields go through Convert.ToInt16, which throws
                                // FormatException for text such as "2.5" and OverflowException
                                // outside -32768 to 32767.
                                emitters[emitterIndex].versionNumber = System.Convert.ToInt16(xrEFX.Value);
                                break;
                            case "emitterName":
                                emitters[emitterIndex].emitterName = xrEFX.Value;
                                break;
                            case "particleFilename":
                                emitters[emitterIndex].particleFilename = xrEFX.Value;
                                // For example, "textures\spark.png" becomes "textures\spark" and
                                // then "spark". When a backslash is present, only the text after
                                // the last one is kept; otherwise the last '/' is used. The name
                                // needs a '.', because without one LastIndexOf returns -1 and
                                // Remove(-1) throws ArgumentOutOfRangeException.
                                emitters[emitterIndex].particleFilename = emitters[emitterIndex].particleFilename.Remove(emitters[emitterIndex].particleFilename.LastIndexOf('.')); // File name has extension, remove it
                                if (emitters[emitterIndex].particleFilename.Contains("\\"))
                                {
                                    emitters[emitterIndex].particleFilename =
                                        emitters[emitterIndex].particleFilename.Substring(
                                            emitters[emitterIndex].particleFilename.LastIndexOf("\\") + 1);
                                }
                                else if (emitters[emitterIndex].particleFilename.Contains("/"))
                                {
                                    emitters[emitterIndex].particleFilename =
                                        emitters[emitterIndex].particleFilename.Substring(
                                            emitters[emitterIndex].particleFilename.LastIndexOf("/") + 1);
                                }

                                break;
                            case "bAdditive":
                                // Flags are true only for the exact text "1"; "true", "0" or
                                // anything else gives false.
                                emitters[emitterIndex].bAdditive = (xrEFX.Value == "1" ? true : false);
                                break;
                            case "bReverse":
                                emitters[emitterIndex].bReverse = (xrEFX.Value == "1" ? true : false);
                                break;
                            case "particleWidthPixels":
                                // Numbers are read in the invariant culture, so "0.5" is a half
                                // under a locale with a decimal comma too.
                                emitters[emitterIndex].particleWidthPixels = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "particleHeightPixels":
                                emitters[emitterIndex].particleHeightPixels = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "emissionDuration":
                                emitters[emitterIndex].emissionDuration = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "emissionRate":
                                emitters[emitterIndex].emissionRate = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "emitterStartTimeOffset":
                                emitters[emitterIndex].emitterStartTimeOffset = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "emitterQuota":
                                emitters[emitterIndex].emitterQuota = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "emitterLocationX":
                                emitters[emitterIndex].emitterLocation.x = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "emitterLocationY":
                                emitters[emitterIndex].emitterLocation.y = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "emitterType":
                                emitters[emitterIndex].emitterType = System.Convert.ToInt16(xrEFX.Value);
                                break;
                            case "emitterTolerance":
                                emitters[emitterIndex].emitterTolerance = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "emitterCircleRadius":
                                emitters[emitterIndex].emitterCircleRadius = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "emitterRectWidth":
                                emitters[emitterIndex].emitterRectWidth = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "emitterRectHeight":
                                emitters[emitterIndex].emitterRectHeight = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "emitterResolutionWidth":
                                emitters[emitterIndex].emitterResolutionWidth = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "emitterResolutionHeight":
                                emitters[emitterIndex].emitterResolutionHeight = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "particleLifetimeMin":
                                emitters[emitterIndex].particleLifetimeMin = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "particleLifetimeMax":
                                emitters[emitterIndex].particleLifetimeMax = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "xVelMin":
                                emitters[emitterIndex].xVelMin = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "xVelMax":
                                emitters[emitterIndex].xVelMax = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "xAccelMin":
                                emitters[emitterIndex].xAccelMin = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "xAccelMax":
                                emitters[emitterIndex].xAccelMax = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "yVelMin":
                                emitters[emitterIndex].yVelMin = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "yVelMax":
                                emitters[emitterIndex].yVelMax = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "yAccelMin":
                                emitters[emitterIndex].yAccelMin = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "yAccelMax":
                                emitters[emitterIndex].yAccelMax = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "startScaleMin":
                                emitters[emitterIndex].startScaleMin = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "startScaleMax":
                                emitters[emitterIndex].startScaleMax = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "endScaleMin":
                                emitters[emitterIndex].endScaleMin = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "endScaleMax":
                                emitters[emitterIndex].endScaleMax = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "startRotationMin":
                                emitters[emitterIndex].startRotationMin = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "startRotationMax":
                                emitters[emitterIndex].startRotationMax = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "rotateRateMin":
                                emitters[emitterIndex].rotateRateMin = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "rotateRateMax":
                                emitters[emitterIndex].rotateRateMax = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "bMatchRotationToDirection":
                                emitters[emitterIndex].bMatchRotationToDirection = (xrEFX.Value == "1" ? true : false);
                                break;
                            case "startFadeMin":
                                emitters[emitterIndex].startFadeMin = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "startFadeMax":
                                emitters[emitterIndex].startFadeMax = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "endFadeMin":
                                emitters[emitterIndex].endFadeMin = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "endFadeMax":
                                emitters[emitterIndex].endFadeMax = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "bWavy":
                                emitters[emitterIndex].bWavy = (xrEFX.Value == "1" ? true : false);
                                break;
                            case "amplitude":
                                emitters[emitterIndex].amplitude = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "period":
                                emitters[emitterIndex].period = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "startColorMin":
                                // Colours arrive as decimal integer text and are unpacked by
                                // CreatePhantomColorFromDWORD; the text must fit a signed 32-bit
                                // integer, or Convert.ToInt32 throws OverflowException.
                                emitters[emitterIndex].startColorMin = CreatePhantomColorFromDWORD(System.Convert.ToInt32(xrEFX.Value));
                                break;
                            case "startColorMax":
                                emitters[emitterIndex].startColorMax = CreatePhantomColorFromDWORD(System.Convert.ToInt32(xrEFX.Value));
                                break;
                            case "endColorMin":
                                emitters[emitterIndex].endColorMin = CreatePhantomColorFromDWORD(System.Convert.ToInt32(xrEFX.Value));
                                break;
                            case "endColorMax":
                                emitters[emitterIndex].endColorMax = CreatePhantomColorFromDWORD(System.Convert.ToInt32(xrEFX.Value));
                                break;
                            case "bAllParticlesUseSameColor":
                                emitters[emitterIndex].bAllParticlesUseSameColor = xrEFX.Value == "1" ? true : false;
                                break;
                            case "velMin":
                                emitters[emitterIndex].velMin = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "velMax":
                                emitters[emitterIndex].velMax = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "angleDegrees":
                                emitters[emitterIndex].angleDegrees = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "spreadDegrees":
                                emitters[emitterIndex].spreadDegrees = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "bUseAngleSpread":
                                emitters[emitterIndex].bUseAngleSpread = xrEFX.Value == "1" ? true : false;
                                break;
                            case "localAccelMin":
                                emitters[emitterIndex].localAccelMin = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "localAccelMax":
                                emitters[emitterIndex].localAccelMax = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "emitterRotateRate":
                                emitters[emitterIndex].emitterRotateRate = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "bOutwardEmitting":
                                emitters[emitterIndex].bOutwardEmitting = xrEFX.Value == "1" ? true : false;
                                break;
                            case "bUseGravity":
                                emitters[emitterIndex].bUseGravity = xrEFX.Value == "1" ? true : false;
                                break;
                            case "bRelativeGravity":
                                emitters[emitterIndex].bRelativeGravity = xrEFX.Value == "1" ? true : false;
                                break;
                            case "bBlackHole":
                                emitters[emitterIndex].bBlackHole = xrEFX.Value == "1" ? true : false;
                                break;
                            case "gravityXPos":
                                emitters[emitterIndex].gravityXPos = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "gravityYPos":
                                emitters[emitterIndex].gravityYPos = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "gravityRadius":
                                emitters[emitterIndex].gravityRadius = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "gravityStrength":
                                emitters[emitterIndex].gravityStrength = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "gravityPower":
                                emitters[emitterIndex].gravityPower = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "colorGradientFilename":
                                // Gradient names are trimmed the same way as particleFilename, so
                                // they also need an extension.
                                string colorGradientFilename = xrEFX.Value;
                                colorGradientFilename = colorGradientFilename.Remove(colorGradientFilename.LastIndexOf('.')); // File name has extension, remove it
                                if (colorGradientFilename.Contains("\\"))
                                {
                                    colorGradientFilename = colorGradientFilename.Substring(colorGradientFilename.LastIndexOf("\\")+1);
                                }
                                else if (colorGradientFilename.Contains("/"))
                                {
                                    colorGradientFilename = colorGradientFilename.Substring(colorGradientFilename.LastIndexOf("/")+1);
                                }
                                    
                                // Resolved like the texture: by name and directory in a bundle, or
                                // as directory + name through Resources. When the asset is
                                // missing, this load leaves the emitter's gradient flag and table
                                // untouched.
                                TextAsset colorGradientGamFile = (assetBundle != null) ? assetBundle.Load<TextAsset>(colorGradientFilename, directory) : Resources.Load<TextAsset>(directory + colorGradientFilename);
                                if (colorGradientGamFile != null)
                                {
                                    int nIndex = 0;
                                    emitters[emitterIndex].bUseColorGradient = true;
                                    // The table has 128 by 128 cells of red, green, blue and
                                    // alpha, filled row by row at four bytes per cell. The asset
                                    // must therefore hold at least 65536 bytes, or indexing throws
                                    // IndexOutOfRangeException. The first index is the row, which
                                    // particles pick from their lifetime fraction times 127.
                                    emitters[emitterIndex].colorGradient = new PhantomColor[128, 128];

                                    byte[] fileBytes2 = colorGradientGamFile.bytes;
                                    for (j = 0; j < 128; j++)
                                    {
                                        for (short k = 0; k < 128; k++)
                                        {
                                            // Each byte is mapped to 0..1 by dividing by 255: a
                                            // byte of 255 gives 1.0 and 128 gives about 0.502.
                                            emitters[emitterIndex].colorGradient[j, k] = new PhantomColor(
                                                fileBytes2[nIndex] / 255f,       //red
                                                fileBytes2[nIndex + 1] / 255f,   //green
                                                fileBytes2[nIndex + 2] / 255f,   //blue
                                                fileBytes2[nIndex + 3] / 255f);  //alpha

                                            nIndex += 4;
                                        }
                                    }
                                }
			    
                                break;
                            case "opacityGradientFilename":
                                string opacityGradientFilename = xrEFX.Value;
                                opacityGradientFilename = opacityGradientFilename.Remove(opacityGradientFilename.LastIndexOf('.')); // File name has extension, remove it
                                if (opacityGradientFilename.Contains("\\"))
                                {
                                    opacityGradientFilename = opacityGradientFilename.Substring(opacityGradientFilename.LastIndexOf("\\")+1);
                                }
                                else if (opacityGradientFilename.Contains("/"))
                                {
                                    opacityGradientFilename = opacityGradientFilename.Substring(opacityGradientFilename.LastIndexOf("/")+1);
                                }

                                TextAsset opacityGradientGamFile = (assetBundle != null) ? assetBundle.Load<TextAsset>(opacityGradientFilename, directory) : Resources.Load<TextAsset>(directory + opacityGradientFilename);
                                if (opacityGradientGamFile != null)
                                {
                                    int nIndex = 0;
                                    emitters[emitterIndex].bUseOpacityGradient = true;
                                    // The opacity, scale and position tables use one byte per cell
                                    // in the same row-by-row order, so each of their assets needs
                                    // at least 16384 bytes.
                                    emitters[emitterIndex].opacityGradient = new float[128, 128];

                                    byte[] fileBytes2 = opacityGradientGamFile.bytes;
                                    for (j = 0; j < 128; j++)
                                    {
                                        for (short k = 0; k < 128; k++)
                                        {
                                            emitters[emitterIndex].opacityGradient[j, k] = fileBytes2[nIndex] / 255f;

                                            nIndex++;
                                        }
                                    }
                                }
			    
                                break;
                            case "scaleGradientFilename":
                                string scaleGradientFilename = xrEFX.Value;
                                scaleGradientFilename = scaleGradientFilename.Remove(scaleGradientFilename.LastIndexOf('.')); // File name has extension, remove it
                                if (scaleGradientFilename.Contains("\\"))
                                {
                                    scaleGradientFilename = scaleGradientFilename.Substring(scaleGradientFilename.LastIndexOf("\\")+1);
                                }
                                else if (scaleGradientFilename.Contains("/"))
                                {
                                    scaleGradientFilename = scaleGradientFilename.Substring(scaleGradientFilename.LastIndexOf("/")+1);
                                }
                                    
                                TextAsset scaleGradientGamFile = (assetBundle != null) ? assetBundle.Load<TextAsset>(scaleGradientFilename, directory) : Resources.Load<TextAsset>(directory + scaleGradientFilename);
                                if (scaleGradientGamFile != null)
                                {
                                    int nIndex = 0;
                                    emitters[emitterIndex].bUseScaleGradient = true;
                                    // Particles multiply their interpolated scale by these values,
                                    // so a cell of 0.5 halves it.
                                    emitters[emitterIndex].scaleGradient = new float[128, 128];

                                    byte[] fileBytes2 = scaleGradientGamFile.bytes;
                                    for (j = 0; j < 128; j++)
                                    {
                                        for (short k = 0; k < 128; k++)
                                        {
                                            emitters[emitterIndex].scaleGradient[j, k] = fileBytes2[nIndex] / 255f;

                                            nIndex++;
                                        }
                                    }
                                }
			    
                                break;
                            case "positionGradientFilename":
                                string positionGradientFilename = xrEFX.Value;
                                positionGradientFilename = positionGradientFilename.Remove(positionGradientFilename.LastIndexOf('.')); // File name has extension, remove it
                                if (positionGradientFilename.Contains("\\"))
                                {
                                    positionGradientFilename = positionGradientFilename.Substring(positionGradientFilename.LastIndexOf("\\")+1);
                                }
                                else if (positionGradientFilename.Contains("/"))
                                {
                                    positionGradientFilename = positionGradientFilename.Substring(positionGradientFilename.LastIndexOf("/")+1);
                                }
					
                                TextAsset positionGradientGamFile = (assetBundle != null) ? assetBundle.Load<TextAsset>(positionGradientFilename, directory) : Resources.Load<TextAsset>(directory + positionGradientFilename);
                                if (positionGradientGamFile != null)
                                {
                                    int nIndex = 0;
                                    emitters[emitterIndex].bUsePositionGradient = true;
                                    // Particles use these values in place of elapsed seconds in
                                    // the velocity term, so a cell of 0.5 places a particle half
                                    // its velocity from its start, before acceleration is added.
                                    emitters[emitterIndex].positionGradient = new float[128, 128];

                                    byte[] fileBytes2 = positionGradientGamFile.bytes;
                                    for (j = 0; j < 128; j++)
                                    {
                                        for (short k = 0; k < 128; k++)
                                        {
                                            emitters[emitterIndex].positionGradient[j, k] = fileBytes2[nIndex] / 255f;

                                            nIndex++;
                                        }
                                    }
                                }
                                break;
                            case "bUsesTileMapParticle":
                                emitters[emitterIndex].bUsesTilemap = xrEFX.Value == "1" ? true : false;
                                break;
                            case "tileMapFrames":
                                // Particles wrap their current frame back to 0 when it reaches
                                // this count.
                                emitters[emitterIndex].tilemapFrameCount = System.Convert.ToInt16(xrEFX.Value);
                                break;
                            case "tileMapFramesPerLine":
                                emitters[emitterIndex].tilemapFramesPerLine = System.Convert.ToInt16(xrEFX.Value);
                                break;
                            case "tileMapLines":
                                emitters[emitterIndex].tilemapLines = System.Convert.ToInt16(xrEFX.Value);
                                break;
                            case "tileMapBorder":
                                // One border value feeds both axes. The closing Emitter tag then
                                // divides X by the texture width and Y by the texture height, so a
                                // border of 2 on a 256 by 128 texture becomes about 0.0078 and
                                // 0.0156.
                                emitters[emitterIndex].tileMapBorderX = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                emitters[emitterIndex].tileMapBorderY = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "tileMapUpdateRate":
                                // Stored as the interval particles wait between frame advances,
                                // measured on the PhantomUtil.PhantomGetTimeMS clock.
                                emitters[emitterIndex].tileMapUpdateInterval = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "tileHeightPixels":
                                // Frame size is read in pixels and converted to a fraction of the
                                // texture at the closing Emitter tag.
                                emitters[emitterIndex].tilemapFrameSize.h = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "tileWidthPixels":
                                emitters[emitterIndex].tilemapFrameSize.w = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "bTileMapRandomFrame":
                                emitters[emitterIndex].bTileMapRandomFrame = xrEFX.Value == "1" ? true : false;
                                break;
                            case "bUseClipRect":
                                emitters[emitterIndex].bUseClipRect = xrEFX.Value == "1" ? true : false;
                                break;
                            case "bRelativeClipRect":
                                emitters[emitterIndex].bRelativeClipRect = xrEFX.Value == "1" ? true : false;
                                break;
                            case "cliprectXPos":
                                // The rectangle position is read as its centre here and moved to a
                                // corner at the closing Emitter tag.
                                emitters[emitterIndex].cliprect.x = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "cliprectYPos":
                                emitters[emitterIndex].cliprect.y = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "cliprectWidth":
                                emitters[emitterIndex].cliprect.w = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "cliprectHeight":
                                emitters[emitterIndex].cliprect.h = (float)System.Convert.ToDouble(xrEFX.Value, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "particleTextureWidth":
                                // The texture size must appear before the closing Emitter tag,
                                // because the pixel-to-fraction divisions run there.
                                emitters[emitterIndex].textureWidth = System.Convert.ToInt16(xrEFX.Value);
                                break;
                            case "particleTextureHeight":
                                emitters[emitterIndex].textureHeight = System.Convert.ToInt16(xrEFX.Value);
                                break;
                        }
                        break;
                    // Declarations, processing instructions, comments and entity ends carry no
                    // values and are passed over.
                    case XmlNodeType.XmlDeclaration:
                    case XmlNodeType.ProcessingInstruction:
                    case XmlNodeType.Comment:
                        break;
                    // The end of any element clears memberName. The end of an Emitter also
                    // finalises that emitter from the values read so far, so every field it
                    // depends on must appear inside that element.
                    case XmlNodeType.EndElement:
                        if (xrEFX.Name == "Emitter")
                        {
                            // Each renderable is named after the description path and the emitter
                            // name, for example "Particle: fx/smoke, trail", and is linked back to
                            // its emitter as parent.
                            emitters[emitterIndex].Renderable = NewPhantomParticleMeshRenderable.Create("Particle: " + filePath + ", " + emitters[emitterIndex].emitterName);
                            emitters[emitterIndex].Renderable.Parent = emitters[emitterIndex];
                            emitters[emitterIndex].Renderable.Visible = true;
                            emitters[emitterIndex].Renderable.Transform.localScale = Vector3.one;
                            emitters[emitterIndex].Renderable.Color = new Color(1f, 1f, 1f, 1f);
                            emitters[emitterIndex].Renderable.Pivot = new Vector2(0.5f, 0.5f);
                            // ScreenSize is taken from the emitter's resolution fields, so these
                            // must also be set before the closing tag.
                            emitters[emitterIndex].Renderable.ScreenSize = new Vector2(emitters[emitterIndex].emitterResolutionWidth,emitters[emitterIndex].emitterResolutionHeight);
                            // The texture is resolved like the gradients: by name and directory in
                            // a bundle, or as directory + name through Resources.
                            Texture2D texture2d = (assetBundle != null) ? assetBundle.Load<Texture2D>(emitters[emitterIndex].particleFilename, directory) : Resources.Load<Texture2D>(directory + emitters[emitterIndex].particleFilename);
                            emitters[emitterIndex].SetTexture(texture2d);

                            // Converts the tile size from pixels to a fraction of the texture: a
                            // tile 64 pixels wide on a 256 pixel texture becomes 0.25.
                            emitters[emitterIndex].tilemapFrameSize.w /= emitters[emitterIndex].textureWidth;
                            emitters[emitterIndex].tilemapFrameSize.h /= emitters[emitterIndex].textureHeight;

                            emitters[emitterIndex].tileMapBorderX /= emitters[emitterIndex].textureWidth;
                            emitters[emitterIndex].tileMapBorderY /= emitters[emitterIndex].textureHeight;

                            // Moves the clip rectangle from its centre to a corner: x of 100 with
                            // width 40 becomes 80, and y shifts the same way by half the height.
                            emitters[emitterIndex].cliprect.x -= emitters[emitterIndex].cliprect.w / 2.0f;
                            emitters[emitterIndex].cliprect.y -= emitters[emitterIndex].cliprect.h / 2.0f;
                        }
                        memberName = string.Empty;
                        break;
                    case XmlNodeType.EndEntity:
                        break;
                }
			}
		}
	}

    /// <summary>
    /// Unpacks an integer colour. The lowest byte becomes red, the next green and the third blue,
    /// each divided by 255; the top byte is dropped and alpha is always 1. Each pair of shifts
    /// leaves the wanted byte in the low eight bits, which the byte cast keeps. For 0x00FF8040, red
    /// is 0x40 (64/255), green is 0x80 (128/255) and blue is 0xFF (1.0).
    /// </summary>
    private PhantomColor CreatePhantomColorFromDWORD(int color)
    {
        byte a = (byte) ((color << 16) >> 16);
        byte b = (byte) ((color << 8) >> 16);
        byte c = (byte) (color >> 16);

        return new PhantomColor(a / 255f, b / 255f, c / 255f, 1.0f);
    }

    public static void UpdateAllObjects()
    {
    }
    
    /// <summary>
    /// Rotates each point of the array in place around center by rotate degrees, converted to
    /// radians for RotateAroundPoint; 90 degrees becomes about 1.5708 radians. A rotation of
    /// exactly 0 leaves the points untouched.
    /// </summary>
    public virtual void RotateRectAroundPoint(NewPhantomParticleEmitter emitter, float rotate, PhantomPoint center, PhantomPoint[] points)
    {
        if (rotate != 0.0f)
        {
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = points[i].RotateAroundPoint(center, rotate * Mathf.Deg2Rad);
			}
        }
    }

	/// <summary>
	/// Passes the flip to each non-null emitter present now; emitters created by a later load do
	/// not inherit it.
	/// </summary>
	public void Flip (bool horizontal, bool vertical)
	{
	    for (int i = 0; i < emitters.Size(); i++)
	    {
	        if (emitters[i] != null)
	        {
	            emitters[i].Flip(horizontal, vertical);
	        }
	    }
	}

    /// <summary>
    /// Sets the flag only on the emitters present now. LoadFromEFXFile replaces the emitters, so
    /// this takes effect for a loaded effect only when called after loading.
    /// </summary>
    public void ActivateNewStyleClipping()
    {
        for (int i = 0; i < emitters.Size(); i++)
        {
            if (emitters[i] != null)
            {
                emitters[i].bNewStyleClipRect = true;
            }
        }
    }

    /// <summary>
    /// Like ActivateNewStyleClipping, this marks only the current emitters, so it must follow any
    /// load it should apply to.
    /// </summary>
    public void ActivateFullOffset()
    {
        for (int i = 0; i < emitters.Size(); i++)
        {
            if (emitters[i] != null)
            {
                emitters[i].fullOffset = true;
            }
        }
    }

    /// <summary>
    /// Takes effect on the next Update, which restarts the emitters once all have stopped animating
    /// while the system is playing; Clone carries it over.
    /// </summary>
    public void SetLoopFlag(bool bLoop)
    {
        bLoops = bLoop;
    }
}
}
