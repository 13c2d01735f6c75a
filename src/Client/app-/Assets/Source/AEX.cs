/*
 * Pairs a float value with a Unity color and declares four request commands plus a game-start
 * props class, all of which take their members entirely from their base classes.
 */
using UnityEngine;
using PogoTools;

namespace RenleDor.AEX {
	//Data/ValueColorPair/ValueColorPair.cs


	public class ValueColorPair : ValueColorPairBase {

		public ValueColorPair () {}

		/// <summary>
		/// Sets both members, so a pair is ready to use as a color stop in a list that is sorted by
		/// Value.
		/// </summary>
		public ValueColorPair(float value, Color color) {
			this.Value = value;
			this.Color = color;
		}

	}




	//Command/RequestEndGameCommand/RequestEndGameCommand.cs


	public class RequestEndGameCommand : RequestEndGameCommandBase {

	}






	//Command/RequestPauseGameCommand/RequestPauseGameCommand.cs


	public class RequestPauseGameCommand : RequestPauseGameCommandBase {
	}


	//Command/RequestPlaybackStartCommand/RequestPlaybackStartCommand.cs


	public class RequestPlaybackStartCommand : RequestPlaybackStartCommandBase {
	}


	//Command/RequestResumeGameCommand/RequestResumeGameCommand.cs


	public class RequestResumeGameCommand : RequestResumeGameCommandBase {

	}



	//Command/SetPropsWhenStartGame/SetPropsWhenStartGame.cs


	public class SetPropsWhenStartGame : SetPropsWhenStartGameBase {


	}






}
