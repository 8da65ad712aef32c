/* Stand-in for the native Windows HUsbd.dll (Husbd_* USB transfers) called by ModbusUsbManager (033). */
/*
 * Built by stubs/HUsbd/HUsbd.targets (imported by 033's project): gcc -O2 -shared -fPIC -o libHUsbd.so HUsbd.c
 * Mono finds it for the name HUsbd.dll through Omron.Drives.Comm.DirectManager.dll.config (dllmap).
 *
 * There is no USB drive here: the "device" opened is a loopback TCP connection to 127.0.0.1 at the port the
 * environment variable DRIVE_USB_PORT names (the drive stand-in's USB listener). Each Husbd_Send goes as one
 * frame (a two-byte little-endian length, then the bytes); Husbd_Receive returns the next frame that comes back.
 * A handle is the connection's socket; -1 is the invalid handle.
 */
#include <arpa/inet.h>
#include <errno.h>
#include <netinet/in.h>
#include <netinet/tcp.h>
#include <poll.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

/* The results of Husbd_Send and Husbd_Receive. */
#define HUSBD_OK 0
#define HUSBD_TIMEOUT -1
#define HUSBD_DEVICE_REMOVED -2
#define HUSBD_HANDLE_NOT_EXISTS -3
#define HUSBD_TRANSFER_SIZE_ZERO -4

/* Waits until the socket can be read (or written) for at most timeout milliseconds; 1 when it can. */
static int wait_for(int fd, short events, uint32_t timeout)
{
	struct pollfd p = { fd, events, 0 };
	int n;
	do {
		n = poll(&p, 1, (int)timeout);
	} while (n < 0 && errno == EINTR);
	return n > 0;
}

/* Reads exactly count bytes; HUSBD_OK, HUSBD_TIMEOUT or HUSBD_DEVICE_REMOVED. */
static int read_exactly(int fd, uint8_t *buffer, size_t count, uint32_t timeout)
{
	while (count > 0) {
		ssize_t n;
		if (!wait_for(fd, POLLIN, timeout))
			return HUSBD_TIMEOUT;
		n = recv(fd, buffer, count, 0);
		if (n <= 0)
			return HUSBD_DEVICE_REMOVED;
		buffer += n;
		count -= (size_t)n;
	}
	return HUSBD_OK;
}

/* Opens the drive: connects to the stand-in's USB port. The masks, the slave and the buffer size are not used. */
intptr_t Husbd_Open_mask(uint32_t flag, intptr_t vendorID, intptr_t productID, const char *slaveID, uint32_t bufferSize)
{
	const char *port = getenv("DRIVE_USB_PORT");
	struct sockaddr_in address;
	int fd, one = 1;
	if (port == NULL || atoi(port) <= 0)
		return -1;
	memset(&address, 0, sizeof(address));
	address.sin_family = AF_INET;
	address.sin_port = htons((uint16_t)atoi(port));
	address.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
	fd = socket(AF_INET, SOCK_STREAM, 0);
	if (fd < 0)
		return -1;
	if (connect(fd, (struct sockaddr *)&address, sizeof(address)) != 0) {
		close(fd);
		return -1;
	}
	setsockopt(fd, IPPROTO_TCP, TCP_NODELAY, &one, sizeof(one));
	return fd;
}

/* Sends one transfer as one frame. */
int32_t Husbd_Send(intptr_t handle, const uint8_t *buffer, uint32_t length, uint32_t *written, uint32_t timeout)
{
	uint8_t frame[2 + 0xFFFF];
	size_t sent = 0;
	*written = 0;
	if (handle < 0)
		return HUSBD_HANDLE_NOT_EXISTS;
	if (length == 0)
		return HUSBD_TRANSFER_SIZE_ZERO;
	if (length > 0xFFFF)
		length = 0xFFFF;
	frame[0] = (uint8_t)(length & 0xFF);
	frame[1] = (uint8_t)(length >> 8);
	memcpy(frame + 2, buffer, length);
	while (sent < 2 + length) {
		ssize_t n;
		if (!wait_for((int)handle, POLLOUT, timeout))
			return HUSBD_TIMEOUT;
		n = send((int)handle, frame + sent, 2 + length - sent, MSG_NOSIGNAL);
		if (n <= 0)
			return HUSBD_DEVICE_REMOVED;
		sent += (size_t)n;
	}
	*written = length;
	return HUSBD_OK;
}

/* Receives the next frame into buffer: at most size bytes of it (the rest is dropped). */
int32_t Husbd_Receive(intptr_t handle, uint8_t *buffer, uint32_t size, uint32_t *read, uint32_t timeout)
{
	uint8_t header[2], frame[0xFFFF];
	uint32_t length;
	int result;
	*read = 0;
	if (handle < 0)
		return HUSBD_HANDLE_NOT_EXISTS;
	if (size == 0)
		return HUSBD_TRANSFER_SIZE_ZERO;
	result = read_exactly((int)handle, header, 2, timeout);
	if (result != HUSBD_OK)
		return result;
	length = header[0] | ((uint32_t)header[1] << 8);
	result = read_exactly((int)handle, frame, length, timeout);
	if (result != HUSBD_OK)
		return result;
	*read = length < size ? length : size;
	memcpy(buffer, frame, *read);
	return HUSBD_OK;
}

/* Drops whatever the drive sent that was not received. */
int32_t Husbd_ClearBuff(intptr_t handle)
{
	uint8_t scrap[256];
	if (handle < 0)
		return 0;
	while (wait_for((int)handle, POLLIN, 0) && recv((int)handle, scrap, sizeof(scrap), MSG_DONTWAIT) > 0)
		;
	return 1;
}

/* Closes the drive. */
int32_t Husbd_Close(intptr_t handle)
{
	return handle >= 0 && close((int)handle) == 0;
}
