/*
 * Exposes one public method per sound cue, so other objects can trigger audio by calling a method
 * name. Each method posts one or more named AkSoundEngine events with this GameObject as the
 * emitter. Many cues come in play and stop pairs whose event strings differ only in their prefix.
 * Some methods chain several events, stopping one layer before starting another, and
 * StopBackgrounds reuses OBRAZOStopStory1.
 */
using UnityEngine;

public class OBRAZOPlayAudio : MonoBehaviour
{
   
     public GameObject Player;
    
     /// <summary>
     /// Posts the event named stop_all. What it halts is set by that event in the loaded sound
     /// bank, not by code here.
     /// </summary>
     public void StopAllAudio() {

      AkSoundEngine.PostEvent("stop_all", this.gameObject );
     }



     /// <summary>
     /// Starts the quest music that ChaifuStop ends. Both post on this same GameObject.
     /// </summary>
     public void Chaifup(){
      AkSoundEngine.PostEvent("play_mx_geocity_chaifuquest", this.gameObject );
     }
     /// <summary>
     /// No method in this class posts the play event matching this stop.
     /// </summary>
     public void StopNiceGuys() {

      AkSoundEngine.PostEvent("Stop_mx_geocity_store_smooth", this.gameObject );
     }

     public void ChaifuStop(){
      AkSoundEngine.PostEvent("stop_mx_geocity_chaifuquest", this.gameObject );       

     }
     /// <summary>
     /// DMTMXDomoWaves posts this same tunnel ambience stop before starting its own loop.
     /// </summary>
     public void DMTMXDomoInternetStop() {
        AkSoundEngine.PostEvent("stop_sx_domoparadisso_amb_entrancetunnel", this.gameObject );
     }


     public void DMTMXDomoInternet() {
        AkSoundEngine.PostEvent("play_sx_domoparadisso_amb_entrancetunnel", this.gameObject );
     }

     /// <summary>
     /// Each area from here down has a stop method and a play method. When renaming an event,
     /// change both strings of the pair together.
     /// </summary>
     public void DMTMXDomoDefaultStop() {

        AkSoundEngine.PostEvent("stop_sx_domoparadisso_amb_default", this.gameObject );
     }


     public void DMTMXDomoDefault() {

       AkSoundEngine.PostEvent("play_sx_domoparadisso_amb_default", this.gameObject );
     }


      /// <summary>
      /// The Birds pair posts the zengarden ambience events, and no event here is named after
      /// birds.
      /// </summary>
      public void DMTMXDomoBirdsStop() {

        AkSoundEngine.PostEvent("stop_sx_domoparadisso_amb_zengarden", this.gameObject );
     }


     public void DMTMXDomoBirds(){
	
	   AkSoundEngine.PostEvent("play_sx_domoparadisso_amb_zengarden", this.gameObject );	

     }

      /// <summary>
      /// The Plaza pair uses the miscmusic02 track.
      /// </summary>
      public void DMTMXDomoPlazaStop() {

        AkSoundEngine.PostEvent("stop_mx_domo_miscmusic02", this.gameObject );
     }


     public void DMTMXDomoPlaza(){
	
	   AkSoundEngine.PostEvent("play_mx_domo_miscmusic02", this.gameObject );	

     }

     /// <summary>
     /// StopDogeStory posts this same shops stop.
     /// </summary>
     public void DMTMXDomoMallStop() {

        AkSoundEngine.PostEvent("stop_mx_domo_shops", this.gameObject );
     }


     public void DMTMXDomoMall(){
	
	   AkSoundEngine.PostEvent("play_mx_domo_shops", this.gameObject );	

     }

     /// <summary>
     /// The Luxury pair uses chillmusic02.
     /// </summary>
     public void DMTMXDomoLuxuryStop() {

        AkSoundEngine.PostEvent("stop_mx_domo_chillmusic02", this.gameObject );
     }


     public void DMTMXDomoLuxury(){
	
	   AkSoundEngine.PostEvent("play_mx_domo_chillmusic02", this.gameObject );	

     }

     /// <summary>
     /// The Admin pair uses chillmusic03, which StopBackgrounds also stops.
     /// </summary>
     public void DMTMXDomoAdminStop() {

        AkSoundEngine.PostEvent("stop_mx_domo_chillmusic03", this.gameObject );
     }


     public void DMTMXDomoAdmin(){
	
	   AkSoundEngine.PostEvent("play_mx_domo_chillmusic03", this.gameObject );	

     }


     
     /// <summary>
     /// The Antro pair uses miscmusic03.
     /// </summary>
     public void DMTMXDomoAntroStop() {

        AkSoundEngine.PostEvent("stop_mx_domo_miscmusic03", this.gameObject );
     }


     public void DMTMXDomoAntro(){
	
	   AkSoundEngine.PostEvent("play_mx_domo_miscmusic03", this.gameObject );	

     }

     /// <summary>
     /// Besides the waves ambience, this also posts stop_sx_domo_killamb, the same event
     /// StopBackgrounds posts.
     /// </summary>
     public void DMTMXDomoWavesStop() {

        AkSoundEngine.PostEvent("stop_sx_domoparadisso_amb_waves", this.gameObject );
        AkSoundEngine.PostEvent("stop_sx_domo_killamb", this.gameObject );
     }


     /// <summary>
     /// The tunnel loop that DMTMXDomoInternet starts is ended before the waves loop begins.
     /// </summary>
     public void DMTMXDomoWaves(){
	AkSoundEngine.PostEvent("stop_sx_domoparadisso_amb_entrancetunnel", this.gameObject );
	   AkSoundEngine.PostEvent("play_sx_domoparadisso_amb_waves", this.gameObject );	

     }

     public void DMTMXDomoHighPlaceStop() {

        AkSoundEngine.PostEvent("stop_sx_domoparadisso_amb_mountain", this.gameObject );
     }

     /// <summary>
     /// This stops the shops music and the club ambience but leaves the dogestory layers to
     /// OBRAZOStopStory1.
     /// </summary>
     public void StopDogeStory(){
       AkSoundEngine.PostEvent("stop_mx_domo_shops", this.gameObject );
       AkSoundEngine.PostEvent("stop_sx_domoparadisso_amb_club", this.gameObject );
     }

     /// <summary>
     /// Posts stop_sx_domo_killmusic before the mountain ambience starts. StopBackgrounds posts the
     /// same stop.
     /// </summary>
     public void DMTMXDomoHighPlace(){
        AkSoundEngine.PostEvent("stop_sx_domo_killmusic", this.gameObject );
	   AkSoundEngine.PostEvent("play_sx_domoparadisso_amb_mountain", this.gameObject );	

     }

     /// <summary>
     /// The Backpool pair uses chillmusic01.
     /// </summary>
     public void DMTMXDomoBackpoolStop() {

        AkSoundEngine.PostEvent("stop_mx_domo_chillmusic01", this.gameObject );
     }


     public void DMTMXDomoBackpool(){
	
	   AkSoundEngine.PostEvent("play_mx_domo_chillmusic01", this.gameObject );	

     }

     /// <summary>
     /// The DragonRoad pair uses the dragonmountain track.
     /// </summary>
     public void DMTMXDomoDragonRoadStop() {

        AkSoundEngine.PostEvent("stop_mx_domo_dragonmountain", this.gameObject );
     }


     public void DMTMXDomoDragonRoad(){
	
	   AkSoundEngine.PostEvent("play_mx_domo_dragonmountain", this.gameObject );	

     }

     /// <summary>
     /// The Shacks pair uses chillmusic04.
     /// </summary>
     public void DMTMXDomoShacksStop() {

        AkSoundEngine.PostEvent("stop_mx_domo_chillmusic04", this.gameObject );
     }


     public void DMTMXDomoShacks(){
	
	   AkSoundEngine.PostEvent("play_mx_domo_chillmusic04", this.gameObject );	

     }

     /// <summary>
     /// This pair posts the mx zengarden music, not the sx zengarden ambience that the Birds pair
     /// uses.
     /// </summary>
     public void DMTMXDomoZenMasterHouseStop() {

        AkSoundEngine.PostEvent("stop_mx_domo_zengarden", this.gameObject );
     }


     public void DMTMXDomoZenMasterHouse(){
	
	   AkSoundEngine.PostEvent("play_mx_domo_zengarden", this.gameObject );	

     }

     /// <summary>
     /// The Fork pair uses the miscmusic01_nointro variant.
     /// </summary>
     public void DMTMXDomoForkStop() {

        AkSoundEngine.PostEvent("stop_mx_domo_miscmusic01_nointro", this.gameObject );
     }


     public void DMTMXDomoFork(){
	
	   AkSoundEngine.PostEvent("play_mx_domo_miscmusic01_nointro", this.gameObject );	

     }

     /// <summary>
     /// DMTMXDomoEntrance, further down, posts the matching play event.
     /// </summary>
     public void DMTMXDomoEntranceStop() {

        AkSoundEngine.PostEvent("stop_mx_domo_entrancetunnel", this.gameObject );
     }

     /// <summary>
     /// The dialogue cues from here on post only play events, and none has a stop method in this
     /// class.
     /// </summary>
     public void OBRAZOPlayChaiFu() {
        AkSoundEngine.PostEvent("play_sx_geocity_dialogue_chaifu", this.gameObject );
     }

       



     public void OBRAZOPlayOneeChan(){
	
	AkSoundEngine.PostEvent("play_sx_domoparadisso_dialogue_oneechan", this.gameObject );	

     }


	/// <summary>
	/// Posts maoriheads, an event separate from the numbered maorihead_01 to _03 cues below.
	/// </summary>
	public void OBRAZOPlayMoari(){
	
	AkSoundEngine.PostEvent("play_sx_domoparadisso_dialogue_maoriheads", this.gameObject );	

     }
    public void OBRAZOPlayMameitor(){
	
	AkSoundEngine.PostEvent("play_sx_domoparadisso_dialogue_mameitor", this.gameObject );	

     }
    public void OBRAZOPlayDoge(){
	
	AkSoundEngine.PostEvent("play_sx_domoparadisso_dialogue_doge", this.gameObject );	

     }
    public void OBRAZOPlayChronic(){
	
	AkSoundEngine.PostEvent("play_sx_domoparadisso_dialogue_chronic", this.gameObject );	

     }
    public void OBRAZOPlayAdmin(){
	
	AkSoundEngine.PostEvent("play_sx_domoparadisso_dialogue_administrator", this.gameObject );	

     }
    
    public void OBRAZOPlayRat(){
	
	AkSoundEngine.PostEvent("play_sx_domoparadisso_dialogue_ratboy", this.gameObject );	

     }

     public void OBRAZOPlayZen(){
	
	AkSoundEngine.PostEvent("play_sx_domoparadisso_dialogue_zenmaster", this.gameObject );	

     }
     public void OBRAZOPlayMaori1(){
	
	AkSoundEngine.PostEvent("play_sx_domoparadisso_dialogue_maorihead_01", this.gameObject );	

     }
     public void OBRAZOPlayMaori2(){
	
	AkSoundEngine.PostEvent("play_sx_domoparadisso_dialogue_maorihead_02", this.gameObject );	

     }
     public void OBRAZOPlayMaori3(){
	
	AkSoundEngine.PostEvent("play_sx_domoparadisso_dialogue_maorihead_03", this.gameObject );	

     }

    /// <summary>
    /// Order is the chillmusic03 stop, then both dogestory layers through OBRAZOStopStory1, then
    /// the killmusic and killamb stops.
    /// </summary>
    public void StopBackgrounds(){

     AkSoundEngine.PostEvent("stop_mx_domo_chillmusic03", this.gameObject );
     OBRAZOStopStory1();
     AkSoundEngine.PostEvent("stop_sx_domo_killmusic", this.gameObject );
     AkSoundEngine.PostEvent("stop_sx_domo_killamb", this.gameObject );
    }

    /// <summary>
    /// Stops both layers that OBRAZOPlayStory1 starts; keep the two methods listing the same events.
    /// </summary>
    public void OBRAZOStopStory1(){

     AkSoundEngine.PostEvent("stop_sx_domoparadisso_amb_dogestory", this.gameObject );
     AkSoundEngine.PostEvent("stop_mx_domo_dogestory", this.gameObject );
    }

     public void OBRAZOPlayStory1(){

     AkSoundEngine.PostEvent("play_sx_domoparadisso_amb_dogestory", this.gameObject );
     AkSoundEngine.PostEvent("play_mx_domo_dogestory", this.gameObject );
    }

      /// <summary>
      /// The quest added and quest complete cues are single play events with no stop.
      /// </summary>
      public void OBRAZOPlayQuestAdded(){
	
	AkSoundEngine.PostEvent("play_sx_questadded", this.gameObject );	

     }
      public void OBRAZOPlayQuestComplete(){
	
	AkSoundEngine.PostEvent("play_sx_questcomplete", this.gameObject );	

     }

     public void OBRAZODigiDoorOpen(){

      AkSoundEngine.PostEvent("play_sx_domoparadisso_digidoor_open", this.gameObject );

    }
    
    public void OBRAZOZenDoor(){

      AkSoundEngine.PostEvent("play_sx_domoparadisso_zendoor_open", this.gameObject );
    }

    /// <summary>
    /// This is the only cue in the class that also writes to the console.
    /// </summary>
    public void OBRAZOPlaySocrates(){

      Debug.Log("Socrates speaks");

      AkSoundEngine.PostEvent("play_sx_dialogue_socrates", this.gameObject );
    }

    /// <summary>
    /// Posts the same event as OBRAZOPlayCodePhd, so both names play the same dialogue sound.
    /// </summary>
    public void OBRAZOPlayHackerPhd(){

      AkSoundEngine.PostEvent("play_sx_dialogue_codephd", this.gameObject );
    }

    public void OBRAZOPlayCodePhd() {

      	AkSoundEngine.PostEvent("play_sx_dialogue_codephd", this.gameObject );

    }
    public void OBRAZOPlayError() {

      	AkSoundEngine.PostEvent("play_sx_dialogue_error", this.gameObject );

    }

    public void OBRAZOPlayShrimp() {

      	AkSoundEngine.PostEvent("play_sx_dialogue_shrimp", this.gameObject );

    }
    public void OBRAZOPlayPhisherman() {

      	AkSoundEngine.PostEvent("play_sx_dialogue_phisherman", this.gameObject );

    }

    /// <summary>
    /// The fire crumbling ambience that OBRAZOStopFireTemple ends.
    /// </summary>
    public void OBRAZOPlayFireTemple(){
	
	AkSoundEngine.PostEvent("play_sx_aquanet_amb_firecrumbling", this.gameObject );	

     }

      public void OBRAZOStopFireTemple(){
	
	AkSoundEngine.PostEvent("stop_sx_aquanet_amb_firecrumbling", this.gameObject );	

     }

     public void OBRAZOHeadAquanet() {

      AkSoundEngine.PostEvent("play_sx_aquanet_head_cutscene", this.gameObject );

    }

   

     /// <summary>
     /// The cable humming that OBRAZOStopHum, near the end, stops.
     /// </summary>
     public void OBRAZOPlayHum() {

      	AkSoundEngine.PostEvent("play_sx_aquanet_cable_humming", this.gameObject );

    }

     /// <summary>
     /// The cruise cues from here through DMTPLAYBIGD post play events only.
     /// </summary>
     public void OBRAZOPlayRestaurantElevator() {

      AkSoundEngine.PostEvent("play_sx_cruise_restaurantelevator", this.gameObject );

    }


    
     public void OBRAZOPlayEngineRoomElevator() {

      AkSoundEngine.PostEvent("play_sx_cruise_elevatorengine", this.gameObject );
    }



    public void OBRAZOPlayEngineRoomDoor() {

      AkSoundEngine.PostEvent("play_sx_cruise_enginedoor", this.gameObject );
    }

    public void OBRAZOPlayCrossRotation() {

      AkSoundEngine.PostEvent("play_sx_cruise_crossrotation", this.gameObject );
    }
     public void OBRAZOPlayATMRotation() {

      AkSoundEngine.PostEvent("play_sx_cruise_atmrotation", this.gameObject );
    }

    
public void OBRAZOPlayLuxItem() {

      AkSoundEngine.PostEvent("play_sx_cruise_diamondget", this.gameObject );
    }

     /// <summary>
     /// Posts the same robots event as OBRAZOBotC.
     /// </summary>
     public void OBRAZOBotA() {

      AkSoundEngine.PostEvent("play_sx_cruise_dialogue_robots_c", this.gameObject );
    }

     /// <summary>
     /// Only BotB posts the robots_b event.
     /// </summary>
     public void OBRAZOBotB() {

      AkSoundEngine.PostEvent("play_sx_cruise_dialogue_robots_b", this.gameObject );
    }

     public void OBRAZOBotC() {

      AkSoundEngine.PostEvent("play_sx_cruise_dialogue_robots_c", this.gameObject );
    }

    public void DMTPLAYBIGD() {

      AkSoundEngine.PostEvent("play_sx_cruise_dialogue_captainbigd", this.gameObject );
    }

    /// <summary>
    /// The play counterpart of DMTMXDomoEntranceStop.
    /// </summary>
    public void DMTMXDomoEntrance() {
       
       AkSoundEngine.PostEvent("play_mx_domo_entrancetunnel", this.gameObject );
     }
    
    public void OBRAZOStopHum() {

      	AkSoundEngine.PostEvent("stop_sx_aquanet_cable_humming", this.gameObject );

    }

    /// <summary>
    /// No method in this class posts the play event matching this temple music stop.
    /// </summary>
    public void StopAquanet() {

      	AkSoundEngine.PostEvent("stop_mx_aquanet_temple", this.gameObject );

    }


    /// <summary>
    /// A single chime with no stop method.
    /// </summary>
    public void VictoryChime() {

      	AkSoundEngine.PostEvent("play_sx_aquanet_victorychime", this.gameObject );

    }
}
