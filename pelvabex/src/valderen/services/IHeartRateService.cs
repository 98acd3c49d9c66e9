/*
 * Receives heart rate data. startReceive takes a receiver and a restored choice, and the receiver
 * gets state changes with error info, samples with estimated timestamps, and choices as they are
 * added, each with a last flag. Choices can be selected and can be serialized to and from strings.
 */
using pelvabex.util;

namespace valderen.services {

	public interface IHeartRateChoice {
		string getName();
	}

	public interface IHeartRateReceiver {

		void onHeartRateStateChanged (bool ok, string errorInfo);
		void onHeartRateSampleReceived(long estTimestamp, int heartRate);
		void onHeartRateAddingChoice(IHeartRateChoice choice, bool isLast);

	}

	public interface IHeartRateService {

		void startReceive(IHeartRateReceiver receiver, IHeartRateChoice restoredChoice);
		void stopReceive();

		string getName();
		bool selectChoice(IHeartRateChoice choice);
		string serializeChoice(IHeartRateChoice choice);
		IHeartRateChoice deserializeChoice(string data);
	}

}
