# Shared by the stand-ins in this folder (pkgutil, installer, pkgsign): the stand-in package
# signature. A stand-in .pkg is its payload followed by one trailer line
#   \n#STANDIN-PKG-SIGNATURE {"signer": "<certificate name>", "mac": "<hex>"}\n
# where mac = HMAC-SHA256(stand-in signing key, payload + signer). Changing a byte of the payload
# or the signer name breaks the mac, so a tampered package counts as unsigned. The key is the
# stand-in's own (file signing.key beside this script, or STANDIN_PKG_SIGNING_KEY).
import hashlib, hmac, json, os

MARKER = b"\n#STANDIN-PKG-SIGNATURE "
HERE = os.path.dirname(os.path.realpath(__file__))


def signing_key():
    env = os.environ.get("STANDIN_PKG_SIGNING_KEY")
    if env:
        return env.encode()
    with open(os.path.join(HERE, "signing.key"), "rb") as f:
        return f.read().strip()


def mac(payload, signer):
    return hmac.new(signing_key(), payload + signer.encode(), hashlib.sha256).hexdigest()


def sign(payload, signer):
    trailer = json.dumps({"signer": signer, "mac": mac(payload, signer)})
    return payload + MARKER + trailer.encode() + b"\n"


def read(path):
    """(payload, signer) of a validly signed package, or (payload, None) when unsigned/tampered."""
    with open(path, "rb") as f:
        data = f.read()
    at = data.rfind(MARKER)
    if at < 0:
        return data, None
    payload = data[:at]
    try:
        info = json.loads(data[at + len(MARKER):].decode().strip())
        signer = str(info["signer"])
        if hmac.compare_digest(str(info["mac"]), mac(payload, signer)):
            return payload, signer
    except (ValueError, KeyError):
        pass
    return payload, None
